<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Lanauage_Edit.aspx.cs" Inherits="MisaZo.Web.Admin._Lanauage_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改语言</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>语言名称</td><td><asp:TextBox ID="txtLanguageName" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtLanguageName" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>XML文件名</td><td><input type="text" id="txtXMLFileName" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtXMLFileName" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>是否开启</td><td><asp:CheckBox ID="ckbIsOpen" runat="server" /></td></tr>
  <tr><td>语言文件内容</td><td><asp:TextBox ID="txtXmlMode" runat="server" TextMode="MultiLine" Rows="20" Columns="80" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnEdit" runat="server" Text="保存" OnClick="btnEdit_Click" /></td></tr>
</table>
</form>
</body>
</html>