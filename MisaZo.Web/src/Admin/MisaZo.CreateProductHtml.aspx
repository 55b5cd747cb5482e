<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo.CreateProductHtml.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_CreateProductHtml" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
