<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_BackupDataBase.aspx.cs" Inherits="MisaZo.Web.Admin._BackupDataBase" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>备份数据库</title></head>
<body>
<form id="form1" runat="server">
<p>当前数据库类型：<asp:Label ID="lblDBType" runat="server" /></p>
<p>备份文件保存在 App_Data 目录。 <asp:Button ID="btnBack" runat="server" Text="开始备份" OnClick="btnBack_Click" /></p>
<asp:Label ID="lblMessgae" runat="server" />
</form>
</body>
</html>
