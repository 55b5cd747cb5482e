<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_SmsSend.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_SmsSend" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>发送短信</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>手机号码：</td><td><asp:TextBox ID="txtMobile" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtMobile" ErrorMessage="必填" /><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtMobile" ValidationExpression="^1\d{10}$" ErrorMessage="格式不正确" /></td></tr>
  <tr><td>短信内容：</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtContent" ErrorMessage="必填" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="发送" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>
