<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Operator_Edit.aspx.cs" Inherits="MisaZo.Web.Admin._Operator_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改管理员</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>帐号：</td><td><asp:Label ID="lblAccountId" runat="server" /></td></tr>
  <tr><td>密码：</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtPassword" ErrorMessage="请输入密码" /></td></tr>
  <tr><td>确认密码：</td><td><asp:TextBox ID="txtConfirmPwd" runat="server" TextMode="Password" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtConfirmPwd" ErrorMessage="请确认密码" /><asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtConfirmPwd" ControlToCompare="txtPassword" ErrorMessage="两次密码不一致" /></td></tr>
  <tr><td>姓名：</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
  <tr><td>邮箱：</td><td><asp:TextBox ID="txtEmail" runat="server" /><asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="邮箱格式不正确" /></td></tr>
  <tr><td>手机：</td><td><asp:TextBox ID="txtCellPhone" runat="server" /><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtCellPhone" ValidationExpression="\d{11}" ErrorMessage="手机号码格式不正确" /></td></tr>
  <tr><td>备注：</td><td><asp:TextBox ID="txtRemarks" runat="server" TextMode="MultiLine" /></td></tr>
  <tr><td>添加时间：</td><td><asp:Label ID="lblAddingTime" runat="server" /></td></tr>
  <tr><td>修改时间：</td><td><asp:Label ID="lblAlteringTime" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnEdit" runat="server" Text="修改" OnClick="btnEdit_Click" /> <a href="_Operator.aspx">返回列表</a></td></tr>
</table>
</form>
</body>
</html>
