<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_Currency_Add.aspx.cs" Inherits="MisaZo.Web.Admin._Currency_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加货币</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>货币名称</td><td><asp:TextBox ID="txtCurrencyName" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCurrencyName" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>货币符号</td><td><asp:TextBox ID="txtCurrencyMark" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtCurrencyMark" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>汇率</td><td><asp:TextBox ID="txtExchangeRate" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtExchangeRate" ErrorMessage="必填" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtExchangeRate" ValidationExpression="\d+(\.\d+)?" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>排序</td><td><asp:TextBox ID="txtSortingValue" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="必填" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>描述</td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
  <tr><td>后台备注</td><td><asp:TextBox ID="txtBackRemarks" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>