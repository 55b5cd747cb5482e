<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SignOut.aspx.cs" Inherits="MisaZo.Web.Admin._SignOut" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>退出</title></head>
<body>
<form id="form1" runat="server">
<a href="Login.aspx" target="_top">已退出，重新登录</a>
</form>
</body>
</html>
