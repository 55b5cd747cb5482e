<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TenPayResult.aspx.cs" Inherits="MisaZo.Web.TenPayResult" %>
<form id="form1" runat="server"></form>
