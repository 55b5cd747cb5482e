<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_SideView.aspx.cs" Inherits="MisaZo.Web.Admin._SideView" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>侧面图</title></head>
<body>
<form id="form1" runat="server">
<h3>侧面图</h3>
<table>
  <tr><td>商品编号</td><td><asp:Label ID="lblProId" runat="server" /></td></tr>
  <tr><td>大图</td><td><asp:FileUpload ID="fulLargeViewPath" runat="server" /></td></tr>
  <tr><td>小图</td><td><asp:FileUpload ID="fulSmallViewPath" runat="server" /></td></tr>
  <tr><td>排序值</td><td><asp:TextBox ID="txtSortingValue" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添加" /></td></tr>
</table>
</form>
</body>
</html>
