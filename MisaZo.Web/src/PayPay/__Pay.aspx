<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="__Pay.aspx.cs" Inherits="MisaZo.Web.PayPay.__Pay" %>
<form id="form1" runat="server"></form><%=Html %>
