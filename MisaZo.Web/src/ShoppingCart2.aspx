<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShoppingCart2.aspx.cs" Inherits="MisaZo.Web.shoppingcart2" %>
<form id="form1" runat="server"></form><%=html %>
