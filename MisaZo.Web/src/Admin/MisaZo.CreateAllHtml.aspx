<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo.CreateAllHtml.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_CreateAllHtml" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="GridView1" runat="server" />
</form>
</body>
</html>
