<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_Css_Edit.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_Css_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>编辑样式表</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>文件内容</td><td><asp:TextBox ID="txtTempFile" runat="server" TextMode="MultiLine" Rows="30" Columns="100" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnCss" runat="server" Text="保存" OnClick="btnCss_Click" /></td></tr>
</table>
</form>
</body>
</html>