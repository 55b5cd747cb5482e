<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProUnit_Add.aspx.cs" Inherits="MisaZo.Web.Admin._ProUnit_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加商品单位</title></head>
<body>
<form id="form1" runat="server">
<h3>添加商品单位</h3>
<table>
  <tr><td>单位名称</td><td><asp:TextBox ID="txtUnitName" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtUnitName" ErrorMessage="*" Display="Dynamic" /></td></tr>
  <tr><td>说明</td><td><asp:TextBox ID="txtSummary" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtSummary" ErrorMessage="*" Display="Dynamic" /></td></tr>
  <tr><td>备注</td><td><asp:TextBox ID="txtRemarks" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>
