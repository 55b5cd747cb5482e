<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FinancialLog.aspx.cs" Inherits="MisaZo.Web.Admin._FinancialLog" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>财务日志</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>币种名称：</td><td><asp:TextBox ID="txtCurrencyName" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCurrencyName" ErrorMessage="必填" /></td></tr>
  <tr><td>币种符号：</td><td><asp:TextBox ID="txtCurrencyMark" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtCurrencyMark" ErrorMessage="必填" /></td></tr>
  <tr><td>汇率：</td><td><asp:TextBox ID="txtExchangeRate" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtExchangeRate" ErrorMessage="必填" /><asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtExchangeRate" ValidationExpression="^\d+(\.\d+)?$" ErrorMessage="格式不正确" /></td></tr>
  <tr><td>排序值：</td><td><asp:TextBox ID="txtSortingValue" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="必填" /><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ValidationExpression="^\d+$" ErrorMessage="格式不正确" /></td></tr>
  <tr><td>说明：</td><td><asp:TextBox ID="txtDescription" runat="server" /></td></tr>
  <tr><td>备注：</td><td><asp:TextBox ID="txtBackRemarks" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></td></tr>
</table>
</form>
</body>
</html>
