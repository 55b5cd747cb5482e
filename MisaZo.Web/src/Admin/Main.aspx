<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Main.aspx.cs" Inherits="MisaZo.Web.Admin._Main" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Main</title></head>
<body>
<form id="form1" runat="server">
<h3>欢迎使用 MisaZo 网店后台管理系统</h3>
<p>请从左侧菜单选择要管理的项目。<a href="SytemCheck.aspx">查看系统信息</a></p>
</form>
</body>
</html>
