<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Edit.3.aspx.cs" Inherits="MisaZo.Web.Admin._SubscriptionInfo_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改订阅</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>编号：</td><td><asp:Label ID="lblAutoId" runat="server" /></td></tr>
  <tr><td>Email：</td><td><asp:TextBox ID="txtEmail" runat="server" /><asp:RequiredFieldValidator ID="rfvEmail" runat="server" ControlToValidate="txtEmail" ErrorMessage="必填" /><asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="格式不正确" /></td></tr>
  <tr><td>订阅：</td><td><asp:CheckBox ID="cbxStatus" runat="server" /></td></tr>
  <tr><td>备注：</td><td><asp:TextBox ID="txtBackRemarks" runat="server" /></td></tr>
  <tr><td>添加时间：</td><td><asp:Label ID="lblAddingTime" runat="server" /></td></tr>
  <tr><td>修改时间：</td><td><asp:Label ID="lblAlteringTime" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnEdit" runat="server" Text="修改" OnClick="btnEdit_Click" /></td></tr>
</table>
</form>
</body>
</html>
