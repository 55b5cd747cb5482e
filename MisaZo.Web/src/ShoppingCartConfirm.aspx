<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShoppingCartConfirm.aspx.cs" Inherits="MisaZo.Web.ShoppingCartConfirm" %>
<form id="form1" runat="server"></form><%=html %>
