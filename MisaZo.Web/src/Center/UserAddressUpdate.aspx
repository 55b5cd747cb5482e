<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserAddressUpdate.aspx.cs" Inherits="MisaZo.Web.Center.UserAddressUpdate" %>
