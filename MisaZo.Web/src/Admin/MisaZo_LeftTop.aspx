<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_LeftTop.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_LeftTop" %>
<!DOCTYPE html>
<html>
<head><title>LeftTop</title></head>
<body>
<a href="Main.aspx" target="main">后台首页</a> | <a href="SytemCheck.aspx" target="main">系统信息</a> | <a href="SignOut.aspx" target="_top">退出</a>
</body>
</html>
