<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HelpInfo.aspx.cs" Inherits="MisaZo.Web.HelpInfo" %>
<form id="form1" runat="server"></form>
