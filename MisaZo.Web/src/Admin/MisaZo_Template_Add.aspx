<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_Template_Add.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_Template_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加模板</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>模板名称</td><td><asp:TextBox ID="txtTempName" runat="server" /></td></tr>
  <tr><td>模板路径(站点下的文件夹，如 Template)</td><td><asp:TextBox ID="txtTempPath" runat="server" /></td></tr>
  <tr><td>是否使用</td><td><asp:RadioButtonList ID="rblInUse" runat="server"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>