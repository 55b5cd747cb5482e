<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Supplier_Add.aspx.cs" Inherits="MisaZo.Web.Admin._Supplier_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加供应商</title></head>
<body>
<form id="form1" runat="server">
<h3>添加供应商</h3>
<table>
  <tr><td>供应商名称</td><td><asp:TextBox ID="txtSupplierName" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtSupplierName" ErrorMessage="*" Display="Dynamic" /></td></tr>
  <tr><td>联系人</td><td><asp:TextBox ID="txtContact" runat="server" /></td></tr>
  <tr><td>电话</td><td><asp:TextBox ID="txtTel" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtTel" ErrorMessage="*" Display="Dynamic" ValidationExpression="^[\d-]+$" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtTel" ErrorMessage="*" Display="Dynamic" /></td></tr>
  <tr><td>手机</td><td><asp:TextBox ID="txtCellPhone" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtCellPhone" ErrorMessage="*" Display="Dynamic" ValidationExpression="^[\d-]+$" /></td></tr>
  <tr><td>传真</td><td><asp:TextBox ID="txtFax" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtFax" ErrorMessage="*" Display="Dynamic" ValidationExpression="^[\d-]+$" /></td></tr>
  <tr><td>邮箱</td><td><asp:TextBox ID="txtEmail" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtEmail" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ErrorMessage="*" Display="Dynamic" ValidationExpression=".+@.+" /></td></tr>
  <tr><td>网址</td><td><asp:TextBox ID="txtSite" runat="server" /> <asp:RegularExpressionValidator ID="revUrl" runat="server" ControlToValidate="txtSite" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\S+\.\S+$" /></td></tr>
  <tr><td>地址</td><td><asp:TextBox ID="txtAddress" runat="server" /></td></tr>
  <tr><td>邮编</td><td><asp:TextBox ID="txtPostCode" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtPostCode" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>备注</td><td><asp:TextBox ID="txtRemarks" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>
