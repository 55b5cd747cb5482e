<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="MisaZo.Web.Admin.Login" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>MisaZo 后台登录</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>用户名：</td><td><input type="text" id="txtUserName" runat="server" /></td></tr>
  <tr><td>密　码：</td><td><input type="password" id="txtUserPwd" runat="server" /></td></tr>
  <tr><td>验证码：</td><td><input type="text" name="checkCode" size="6" /> <img src="../checkCode.aspx" alt="验证码" onclick="this.src='../checkCode.aspx?'+Math.random()" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" /></td></tr>
</table>
</form>
</body>
</html>
