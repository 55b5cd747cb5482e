<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_FinanceManagement.aspx.cs" Inherits="MisaZo.Web.Admin._FinanceManagement" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>财务管理</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
