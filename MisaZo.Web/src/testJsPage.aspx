<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="testJsPage.aspx.cs" Inherits="MisaZo.Web.testJsPage" %>
<form id="form1" runat="server"></form>
