<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HotProduct.aspx.cs" Inherits="MisaZo.Web.HotProduct" %>
<form id="formserv" runat="server"><input type="hidden" id="hidSortField" runat="server" /><input type="hidden" id="hidSortType" runat="server" /></form>
