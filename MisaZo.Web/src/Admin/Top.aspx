<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Top.aspx.cs" Inherits="MisaZo.Web.Admin._Top" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Top</title></head>
<body>
<form id="form1" runat="server">
<b>MisaZo 网店后台管理</b>　当前语言：<%= defaultLanguage %>　<a href="Main.aspx" target="main">首页</a>　<a href="SignOut.aspx" target="_top">退出</a>
</form>
</body>
</html>
