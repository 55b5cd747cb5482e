<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Error.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_Error" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>错误信息</title></head>
<body>
<form id="form1" runat="server">
<h3>出错了</h3>
<p><%= ErrorText %></p>
</form>
</body>
</html>
