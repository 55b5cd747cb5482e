<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_BiaoQian.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_BiaoQian" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
