<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo.Dep.Edit.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_Dep_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改部门</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>上级部门：</td><td><asp:DropDownList ID="ddlDepName" runat="server" /></td></tr>
  <tr><td>部门名称：</td><td><asp:TextBox ID="txtDepname" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtDepname" ErrorMessage="请输入部门名称" /></td></tr>
  <tr><td>备注：</td><td><asp:TextBox ID="txtRemarks" runat="server" TextMode="MultiLine" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="修改" OnClick="btnAdd_Click" /> <a href="MisaZo_Dep.aspx">返回列表</a></td></tr>
</table>
</form>
</body>
</html>
