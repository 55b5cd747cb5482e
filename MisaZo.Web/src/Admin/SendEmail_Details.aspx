<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SendEmail_Details.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_EmailSend_Details" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>邮件详情</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>编号：</td><td><asp:Label ID="lblAutoId" runat="server" /></td></tr>
  <tr><td>发件人：</td><td><asp:Label ID="lblSender" runat="server" /></td></tr>
  <tr><td>收件人：</td><td><asp:Label ID="lblReceiver" runat="server" /></td></tr>
  <tr><td>标题：</td><td><asp:Label ID="lblTitle" runat="server" /></td></tr>
  <tr><td>内容：</td><td><asp:Label ID="lblContent" runat="server" /></td></tr>
  <tr><td>发送时间：</td><td><asp:Label ID="lblAddingTime" runat="server" /></td></tr>
  <tr><td>语言：</td><td><asp:Label ID="lblLanguages" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
