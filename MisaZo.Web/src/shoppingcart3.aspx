<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="shoppingcart3.aspx.cs" Inherits="MisaZo.Web.shoppingcart3" %>
<form id="form1" runat="server"></form><%=html %>
