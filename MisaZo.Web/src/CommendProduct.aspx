<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CommendProduct.aspx.cs" Inherits="MisaZo.Web.CommendProduct" %>
<form id="formserv" runat="server"><input type="hidden" id="hidSortField" runat="server" /><input type="hidden" id="hidSortType" runat="server" /></form>
