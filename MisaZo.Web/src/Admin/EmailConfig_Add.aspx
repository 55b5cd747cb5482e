<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EmailConfig_Add.aspx.cs" Inherits="MisaZo.Web.Admin._EmailConfig_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加邮箱</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>邮箱：</td><td><asp:TextBox ID="txtEmail" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtEmail" ErrorMessage="必填" /><asp:RegularExpressionValidator ID="RegularExpressionValidator10" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="格式不正确" /></td></tr>
  <tr><td>密码：</td><td><asp:TextBox ID="txtPwd" runat="server" TextMode="Password" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtPwd" ErrorMessage="必填" /></td></tr>
  <tr><td>SMTP服务器：</td><td><asp:TextBox ID="txtSmtpServer" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtSmtpServer" ErrorMessage="必填" /><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSmtpServer" ValidationExpression="^[\w\.\-]+(:\d+)?$" ErrorMessage="格式不正确" /></td></tr>
  <tr><td>抄送列表：</td><td><asp:TextBox ID="txtEmailCarbonCopy" runat="server" /></td></tr>
  <tr><td>POP服务器：</td><td><asp:TextBox ID="txtPopServer" runat="server" /></td></tr>
  <tr><td>启用：</td><td><asp:CheckBox ID="cbxIsOpen" runat="server" /></td></tr>
  <tr><td>添加</td><td><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>
