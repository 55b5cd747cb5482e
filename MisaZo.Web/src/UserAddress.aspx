<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserAddress.aspx.cs" Inherits="MisaZo.Web.UserAddress" %>
