<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Alipay_Return.aspx.cs" Inherits="MisaZo.Web.Pay.Alipay_Return" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>支付宝支付结果</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>支付宝交易号：</td><td><asp:Label ID="lbTrade_no" runat="server" /></td></tr>
<tr><td>订单号：</td><td><asp:Label ID="lbOut_trade_no" runat="server" /></td></tr>
<tr><td>付款总金额：</td><td><asp:Label ID="lbTotal_fee" runat="server" /></td></tr>
<tr><td>商品标题：</td><td><asp:Label ID="lbSubject" runat="server" /></td></tr>
<tr><td>商品描述：</td><td><asp:Label ID="lbBody" runat="server" /></td></tr>
<tr><td>买家账号：</td><td><asp:Label ID="lbBuyer_email" runat="server" /></td></tr>
<tr><td>收货人姓名：</td><td><asp:Label ID="LbName" runat="server" /></td></tr>
<tr><td>收货人地址：</td><td><asp:Label ID="LbAddress" runat="server" /></td></tr>
<tr><td>收货人邮编：</td><td><asp:Label ID="LbZip" runat="server" /></td></tr>
<tr><td>收货人电话：</td><td><asp:Label ID="LbPhone" runat="server" /></td></tr>
<tr><td>收货人手机：</td><td><asp:Label ID="LbMobile" runat="server" /></td></tr>
<tr><td>交易状态：</td><td><asp:Label ID="lbTrade_status" runat="server" /></td></tr>
<tr><td>验证状态：</td><td><asp:Label ID="lbVerify" runat="server" /></td></tr>
</table>
<p><a href="../UserOrderList.aspx">我的订单</a></p>
</form>
</body></html>
