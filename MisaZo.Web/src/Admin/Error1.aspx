<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Error1.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_Error1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>错误信息</title></head>
<body>
<form id="form1" runat="server">
<h3>出错了</h3>
<p>操作没有完成，请返回后重试。<a href="javascript:history.back()">返回</a></p>
</form>
</body>
</html>
