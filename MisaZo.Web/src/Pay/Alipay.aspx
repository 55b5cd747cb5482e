<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Alipay.aspx.cs" Inherits="MisaZo.Web.Pay.Alipay" %>
<form id="form1" runat="server"></form>
