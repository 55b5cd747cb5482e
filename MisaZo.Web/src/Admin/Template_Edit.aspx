<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Template_Edit.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_Template_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改模板</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>模板名称</td><td><asp:TextBox ID="txtTempName" runat="server" /></td></tr>
  <tr><td>模板路径(站点下的文件夹，如 Template)</td><td><asp:TextBox ID="txtTempPath" runat="server" /></td></tr>
  <tr><td>是否使用</td><td><asp:RadioButtonList ID="rblInUse" runat="server"><asp:ListItem Value="True">是</asp:ListItem><asp:ListItem Value="False" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
  <tr><td></td><td><asp:Button ID="btnEdit" runat="server" Text="保存" OnClick="btnEdit_Click" /></td></tr>
</table>
</form>
</body>
</html>