<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManagerPage.aspx.cs" Inherits="MisaZo.Web._ManagerPage" %>
<form id="formserv" runat="server"><input type="hidden" id="hidSortField" runat="server" /><input type="hidden" id="hidSortType" runat="server" /></form>
