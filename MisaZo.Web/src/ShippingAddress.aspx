<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShippingAddress.aspx.cs" Inherits="MisaZo.Web.ShippingAddress" %>
<form id="form1" runat="server"><input type="hidden" id="hidValuesList" runat="server" /></form><%=html %>
