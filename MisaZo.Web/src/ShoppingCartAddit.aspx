<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShoppingCartAddit.aspx.cs" Inherits="MisaZo.Web.ShoppingCartAddit" %>
<form id="form1" runat="server"></form><%=html %>
