<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="pagetest.aspx.cs" Inherits="MisaZo.Web.pagetest" %>
<form id="form1" runat="server"></form>
