<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProUnit_Edit.aspx.cs" Inherits="MisaZo.Web.Admin._ProUnit_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改商品单位</title></head>
<body>
<form id="form1" runat="server">
<h3>修改商品单位</h3>
<table>
  <tr><td>编号</td><td><asp:Label ID="lblAutoId" runat="server" /></td></tr>
  <tr><td>单位名称</td><td><asp:TextBox ID="txtUnitName" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtUnitName" ErrorMessage="*" Display="Dynamic" /></td></tr>
  <tr><td>说明</td><td><asp:TextBox ID="txtSummary" runat="server" /></td></tr>
  <tr><td>备注</td><td><asp:TextBox ID="txtRemarks" runat="server" /></td></tr>
  <tr><td>添加时间</td><td><asp:Label ID="lblAddingTime" runat="server" /></td></tr>
  <tr><td>修改时间</td><td><asp:Label ID="lblAlteringTime" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnEdit" runat="server" Text="修改" OnClick="btnEdit_Click" /></td></tr>
</table>
</form>
</body>
</html>
