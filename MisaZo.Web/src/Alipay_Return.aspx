<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Alipay_Return.aspx.cs" Inherits="Alipay_Return" %>
<form id="form1" runat="server"></form>
