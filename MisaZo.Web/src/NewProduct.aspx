<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NewProduct.aspx.cs" Inherits="MisaZo.Web.NewProduct" %>
<form id="formserv" runat="server"><input type="hidden" id="hidSortField" runat="server" /><input type="hidden" id="hidSortType" runat="server" /></form>
