<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_CreateIndexHtml.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_CreateIndexHtml" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
