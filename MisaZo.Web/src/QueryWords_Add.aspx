<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="QueryWords_Add.aspx.cs" Inherits="MisaZo.Web.MisaZo_QueryWords_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加搜索关键字</title></head>
<body>
<form id="form1" runat="server">
<h3>添加搜索关键字</h3>
<table>
  <tr><td>关键字：</td><td><asp:TextBox ID="txtKeyWords" runat="server" /></td></tr>
  <tr><td>搜索次数：</td><td><asp:TextBox ID="txtQueryNum" runat="server" /></td></tr>
  <tr><td>状态：</td><td><asp:RadioButtonList ID="rdoStatues" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal"><asp:ListItem Value="true">启用</asp:ListItem><asp:ListItem Value="false">停用</asp:ListItem></asp:RadioButtonList></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>
