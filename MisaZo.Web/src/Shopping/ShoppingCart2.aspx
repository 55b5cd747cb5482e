<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShoppingCart2.aspx.cs" Inherits="MisaZo.Web.Shopping.ShoppingCart2" %>
<form id="form1" runat="server"></form>
