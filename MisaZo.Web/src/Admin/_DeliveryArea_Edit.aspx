<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_DeliveryArea_Edit.aspx.cs" Inherits="MisaZo.Web.Admin._DeliveryArea_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改配送地区</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>编号</td><td><asp:Label ID="lblAutoId" runat="server" /></td></tr>
  <tr><td>地区名称</td><td><asp:TextBox ID="txtAreaName" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtAreaName" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>是否显示</td><td><asp:CheckBox ID="chkShowStatus" runat="server" /></td></tr>
  <tr><td>排序</td><td><asp:TextBox ID="txtSortingValue" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="必填" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnEdit" runat="server" Text="保存" OnClick="btnEdit_Click" /></td></tr>
</table>
</form>
</body>
</html>