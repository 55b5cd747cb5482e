<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_RegAgreement.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_RegAgreement" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>注册协议</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>注册协议</td><td><FCKeditorV2:FCKeditor ID="txtRegText" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>