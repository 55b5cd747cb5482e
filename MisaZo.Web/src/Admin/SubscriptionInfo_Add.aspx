<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SubscriptionInfo_Add.aspx.cs" Inherits="MisaZo.Web.Admin._SubscriptionInfo_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加订阅</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>Email：</td><td><asp:TextBox ID="txtEmail" runat="server" /><asp:RequiredFieldValidator ID="rfvEmail" runat="server" ControlToValidate="txtEmail" ErrorMessage="必填" /><asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="格式不正确" /></td></tr>
  <tr><td>订阅：</td><td><asp:CheckBox ID="chkStatus" runat="server" Checked="true" /></td></tr>
  <tr><td>备注：</td><td><asp:TextBox ID="txtBackRemarks" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>
