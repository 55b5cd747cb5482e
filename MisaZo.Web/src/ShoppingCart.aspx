<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShoppingCart.aspx.cs" Inherits="MisaZo.Web.ShoppingCart" %>
<form id="form1" runat="server"></form><%=html %>
