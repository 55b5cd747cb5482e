<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Install.aspx.cs" Inherits="MisaZo.Web.Install" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>安装 MisaZo</title></head>
<body>
<form id="form1" runat="server">
<h3>安装 MisaZo</h3>
<table>
  <tr><td>数据库类型：</td><td><asp:DropDownList ID="ddlDbType" runat="server">
    <asp:ListItem Value="MySql" Selected="True">MySql</asp:ListItem>
    <asp:ListItem Value="SqlServer">SqlServer</asp:ListItem>
    <asp:ListItem Value="Access">Access</asp:ListItem>
  </asp:DropDownList></td></tr>
  <tr><td>数据库服务器：</td><td><asp:TextBox ID="txtDbIp" runat="server" /> (MySql 其他端口：(address=127.0.0.1:3406))</td></tr>
  <tr><td>数据库名称：</td><td><asp:TextBox ID="txtDbName" runat="server" /></td></tr>
  <tr><td>数据库用户名：</td><td><asp:TextBox ID="txtUid" runat="server" /></td></tr>
  <tr><td>数据库密码：</td><td><asp:TextBox ID="txtPwd" runat="server" TextMode="Password" /></td></tr>
  <tr><td>Access数据库路径：</td><td><asp:TextBox ID="txtFilePathAndDbName" runat="server" /> (如 ~/App_Data/MisaZo.mdb)</td></tr>
  <tr><td>管理员帐号：</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
  <tr><td>管理员密码：</td><td><asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnInstall" runat="server" Text="安装" OnClick="btnInstall_Click" /></td></tr>
</table>
</form>
</body>
</html>
