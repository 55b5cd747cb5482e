<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="QueryWords_Edit.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_QueryWords_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改搜索关键字</title></head>
<body>
<form id="form1" runat="server">
<h3>修改搜索关键字</h3>
<input type="hidden" id="HidAutoId" runat="server" />
<table>
  <tr><td>关键字：</td><td><asp:TextBox ID="txtKeyWords" runat="server" /></td></tr>
  <tr><td>搜索次数：</td><td><asp:TextBox ID="txtQueryNum" runat="server" /></td></tr>
  <tr><td>状态：</td><td><asp:RadioButtonList ID="rdoStatues" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal"><asp:ListItem Value="true">启用</asp:ListItem><asp:ListItem Value="false">停用</asp:ListItem></asp:RadioButtonList></td></tr>
  <tr><td></td><td><asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" /></td></tr>
</table>
</form>
</body>
</html>
