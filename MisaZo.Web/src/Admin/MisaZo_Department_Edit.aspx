<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_Department_Edit.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_Department_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改部门</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>部门名称：</td><td><asp:TextBox ID="txtDepName" runat="server" /></td></tr>
  <tr><td>顶级部门：</td><td><input type="checkbox" id="chkTopRank" runat="server" onclick="document.getElementById('parentrow').style.display=this.checked?'none':''" /></td></tr>
  <tr id="parentrow"><td>上级部门：</td><td><asp:DropDownList ID="ddlDepName" runat="server" /></td></tr>
  <tr><td>备注：</td><td><asp:TextBox ID="txtRemarks" runat="server" TextMode="MultiLine" /></td></tr>
  <tr><td>添加时间：</td><td><asp:Label ID="lblAddingTime" runat="server" /></td></tr>
  <tr><td>修改时间：</td><td><asp:Label ID="lblAlteringTime" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="修改" OnClick="btnAdd_Click" /> <a href="MisaZo_Department.aspx">返回列表</a></td></tr>
</table>
</form>
</body>
</html>
