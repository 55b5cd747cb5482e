<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_DeliveryArea_Add.aspx.cs" Inherits="MisaZo.Web.Admin._DeliveryArea_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加配送地区</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>地区名称</td><td><asp:TextBox ID="txtAreaName" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtAreaName" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>是否显示</td><td><asp:CheckBox ID="chkShowStatus" runat="server" /></td></tr>
  <tr><td>排序</td><td><asp:TextBox ID="txtSortingValue" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="必填" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>