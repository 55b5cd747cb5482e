<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_OrderImport.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_OrderImport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>订单导入</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
