<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_SystemUpdate.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_SystemUpdate" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>系统升级</title></head>
<body>
<form id="form1" runat="server">
<p><asp:Button ID="btnUpdate" runat="server" Text="检查并升级" OnClick="btnUpdate_Click" /></p>
</form>
</body>
</html>
