<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Alipay_Notify.aspx.cs" Inherits="MisaZo.Web.Pay.Alipay_Notify" %>
<form id="form1" runat="server"></form>
