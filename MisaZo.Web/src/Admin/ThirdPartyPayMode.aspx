<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ThirdPartyPayMode.aspx.cs" Inherits="MisaZo.Web.Admin._ThirdPartyPayMode" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>支付接口测试</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>卖家帐号</td><td><asp:TextBox ID="T_seller_email" runat="server" /></td></tr>
  <tr><td>密钥</td><td><asp:TextBox ID="T_key" runat="server" /></td></tr>
  <tr><td>合作者身份</td><td><asp:TextBox ID="T_partner" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnAliPay" runat="server" Text="支付宝" /></td></tr>
  <tr><td>网银帐号</td><td><asp:TextBox ID="txtNetBankAccountId" runat="server" /></td></tr>
  <tr><td>网银MD5密钥</td><td><asp:TextBox ID="txtNetBankMD5Key" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="测试支付宝" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>