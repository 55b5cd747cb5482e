<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Product.aspx.cs" Inherits="MisaZo.Web._Product" %>
<form id="formserv" runat="server"><input type="hidden" id="hidSortField" runat="server" /><input type="hidden" id="hidSortType" runat="server" /></form>
