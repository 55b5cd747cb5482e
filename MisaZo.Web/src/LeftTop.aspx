<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LeftTop.aspx.cs" Inherits="Admin_LeftTop" %>
<!DOCTYPE html>
<html>
<head><title>LeftTop</title></head>
<body>
<a href="Admin/Main.aspx" target="main">后台首页</a> | <a href="Admin/SytemCheck.aspx" target="main">系统信息</a> | <a href="Admin/SignOut.aspx" target="_top">退出</a>
</body>
</html>
