<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_EmailTemplate_Add.aspx.cs" Inherits="MisaZo.Web.Admin._EmailTemplate_Add" ValidateRequest="false" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加邮件模板</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>模板名称：</td><td><asp:TextBox ID="txtTemplateName" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTemplateName" ErrorMessage="必填" /></td></tr>
  <tr><td>模板内容：</td><td><FCKeditorV2:FCKeditor ID="txtTemplateContent" runat="server" /></td></tr>
  <tr><td>标签说明：</td><td><asp:TextBox ID="txtSymbolIntroduction" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>
