<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="QueryWords_Edit.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_QueryWords_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改搜索关键字</title></head>
<body>
<form id="form1" runat="server">
<h3>修改搜索关键字</h3>
<table>
  <tr><td>HidAutoId</td><td><input type="hidden" id="HidAutoId" runat="server" /></td></tr>
  <tr><td>txtKeyWords</td><td><asp:TextBox ID="txtKeyWords" runat="server" /></td></tr>
  <tr><td>txtQueryNum</td><td><asp:TextBox ID="txtQueryNum" runat="server" /></td></tr>
  <tr><td>rdoStatues</td><td><asp:RadioButtonList ID="rdoStatues" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal"><asp:ListItem Value="true">启用</asp:ListItem><asp:ListItem Value="false">停用</asp:ListItem></asp:RadioButtonList></td></tr>
  <tr><td>btnUpdate</td><td><asp:Button ID="btnUpdate" runat="server" Text="btnUpdate" OnClick="btnUpdate_Click" /></td></tr>
</table>
</form>
</body>
</html>
