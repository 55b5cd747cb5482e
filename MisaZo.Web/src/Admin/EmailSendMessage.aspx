<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EmailSendMessage.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_EmailSendMessage" ValidateRequest="false" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>发送邮件</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>收件人：</td><td><asp:TextBox ID="txtSendMail" runat="server" /><asp:RequiredFieldValidator ID="rfvTitle" runat="server" ControlToValidate="txtSendMail" ErrorMessage="必填" /><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSendMail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="格式不正确" /></td></tr>
  <tr><td>标题：</td><td><asp:TextBox ID="txtTitle" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTitle" ErrorMessage="必填" /></td></tr>
  <tr><td>内容：</td><td><FCKeditorV2:FCKeditor ID="txtContent" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="发送" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>
