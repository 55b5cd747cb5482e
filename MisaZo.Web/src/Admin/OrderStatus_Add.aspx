<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OrderStatus_Add.aspx.cs" Inherits="MisaZo.Web.Admin._OrderStatus_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加订单状态</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>状态名称：</td><td><asp:TextBox ID="txtStatusName" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtStatusName" ErrorMessage="请输入状态名称" /></td></tr>
  <tr><td>排序值：</td><td><asp:TextBox ID="txtSortingValue" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="请输入排序值" /><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ValidationExpression="^\d+$" ErrorMessage="排序值须为数字" /></td></tr>
  <tr><td>备注：</td><td><asp:TextBox ID="txtBackRemarks" runat="server" TextMode="MultiLine" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>
