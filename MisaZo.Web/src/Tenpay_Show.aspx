<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Tenpay_Show.aspx.cs" Inherits="MisaZo.Web.Tenpay_Show" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>财付通支付结果</title></head><body><form id="form1" runat="server"><p>支付已处理，请到<a href="UserCenter.aspx">会员中心</a>查看订单。</p></form></body></html>
