<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_SmsConfig_Edit.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_SmsConfig_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改短信接口</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>帐号：</td><td><asp:Label ID="lblAccount" runat="server" /></td></tr>
  <tr><td>密码：</td><td><asp:TextBox ID="txtPassword" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPassword" ErrorMessage="必填" /></td></tr>
  <tr><td>确认密码：</td><td><asp:TextBox ID="txtRePassword" runat="server" /><asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtRePassword" ControlToCompare="txtPassword" ErrorMessage="两次密码不一致" /></td></tr>
  <tr><td>单价：</td><td><asp:TextBox ID="txtPrice" runat="server" /><asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtPrice" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="格式不正确" /></td></tr>
  <tr><td>服务地址：</td><td><asp:TextBox ID="txtServiceUrl" runat="server" /></td></tr>
  <tr><td>启用：</td><td><asp:CheckBox ID="ckbIsOpen" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnEdit" runat="server" Text="修改" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>
