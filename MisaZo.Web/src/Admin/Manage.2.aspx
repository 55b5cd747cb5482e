<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Manage.2.aspx.cs" Inherits="MisaZo.Web.Admin._CompDataBase" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>压缩数据库</title></head>
<body>
<form id="form1" runat="server">
<p><asp:Button ID="btnComp" runat="server" Text="压缩数据库" OnClick="btnComp_Click" /></p>
<asp:Label ID="lblMessage" runat="server" />
</form>
</body>
</html>
