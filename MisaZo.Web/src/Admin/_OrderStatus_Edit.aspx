<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_OrderStatus_Edit.aspx.cs" Inherits="MisaZo.Web.Admin._OrderStatus_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改订单状态</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>编号：</td><td><asp:Label ID="lblAutoId" runat="server" /></td></tr>
  <tr><td>状态名称：</td><td><asp:TextBox ID="txtStatusName" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtStatusName" ErrorMessage="请输入状态名称" /></td></tr>
  <tr><td>排序值：</td><td><asp:TextBox ID="txtSortingValue" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="请输入排序值" /><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ValidationExpression="^\d+$" ErrorMessage="排序值须为数字" /></td></tr>
  <tr><td>备注：</td><td><asp:TextBox ID="txtBackRemarks" runat="server" TextMode="MultiLine" /></td></tr>
  <tr><td>添加时间：</td><td><asp:Label ID="lblAddingTime" runat="server" /></td></tr>
  <tr><td>修改时间：</td><td><asp:Label ID="lblAlteringTime" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnEdit" runat="server" Text="修改" OnClick="btnEdit_Click" /></td></tr>
</table>
</form>
</body>
</html>
