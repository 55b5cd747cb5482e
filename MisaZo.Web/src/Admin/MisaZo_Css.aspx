<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_Css.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_Css" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>样式表</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>样式表</td><td></td></tr>
<% foreach (string css in System.IO.Directory.GetFiles(Server.MapPath("~/"), "*.css", System.IO.SearchOption.AllDirectories)) { %>
  <tr><td><%= Server.HtmlEncode(css.Substring(Server.MapPath("~/").Length)) %></td><td><a href="MisaZo_Css_Edit.aspx?AutoId=<%= Server.UrlEncode(css) %>">编辑</a></td></tr>
<% } %>
</table>
</form>
</body>
</html>
