<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AShippingAddress.aspx.cs" Inherits="MisaZo.Web.AShippingAddress" %>
