<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_EmailReceive.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_EmailReceive" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>收件箱</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
