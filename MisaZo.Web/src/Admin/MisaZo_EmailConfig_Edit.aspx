<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_EmailConfig_Edit.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_EmailConfig_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改邮箱</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>编号：</td><td><asp:Label ID="lblAutoId" runat="server" /></td></tr>
  <tr><td>邮箱：</td><td><asp:TextBox ID="txtEmail" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtEmail" ErrorMessage="必填" /><asp:RegularExpressionValidator ID="RegularExpressionValidator10" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="格式不正确" /></td></tr>
  <tr><td>密码：</td><td><asp:TextBox ID="txtPwd" runat="server" /></td></tr>
  <tr><td>SMTP服务器：</td><td><asp:TextBox ID="txtSmtpServer" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtSmtpServer" ErrorMessage="必填" /><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSmtpServer" ValidationExpression="^[\w\.\-]+(:\d+)?$" ErrorMessage="格式不正确" /></td></tr>
  <tr><td>抄送列表：</td><td><asp:TextBox ID="txtEmailCarbonCopy" runat="server" /></td></tr>
  <tr><td>POP服务器：</td><td><asp:TextBox ID="txtPopServer" runat="server" /></td></tr>
  <tr><td>启用：</td><td><asp:CheckBox ID="cbxIsOpen" runat="server" /></td></tr>
  <tr><td>添加时间：</td><td><asp:Label ID="lblAddingTime" runat="server" /></td></tr>
  <tr><td>修改时间：</td><td><asp:Label ID="lblAlteringTime" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnEdit" runat="server" Text="修改" OnClick="btnEdit_Click" /></td></tr>
</table>
</form>
</body>
</html>
