<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_ProductForSelect.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_ProductForSelect" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>选择商品</title></head>
<body>
<form id="form1" runat="server">
<h3>选择商品</h3>
<table>
  <tr><td>btnSearch</td><td><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></td></tr>
  <tr><td>ddlCategory</td><td><asp:DropDownList ID="ddlCategory" runat="server"></asp:DropDownList></td></tr>
  <tr><td>ddlChoiceWhere</td><td><asp:DropDownList ID="ddlChoiceWhere" runat="server"><asp:ListItem Value="1">商品名称</asp:ListItem><asp:ListItem Value="2">商品编号</asp:ListItem></asp:DropDownList></td></tr>
  <tr><td>DDlIsChecked</td><td><asp:DropDownList ID="DDlIsChecked" runat="server"><asp:ListItem Value="null">全部</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList></td></tr>
  <tr><td>hidSelectAll</td><td><input type="hidden" id="hidSelectAll" runat="server" /></td></tr>
  <tr><td>lbtnFirst</td><td><asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" /></td></tr>
  <tr><td>lbtnLast</td><td><asp:LinkButton ID="lbtnLast" runat="server" Text="尾页" OnClick="lbtnLast_Click" /></td></tr>
  <tr><td>lbtnNext</td><td><asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" /></td></tr>
  <tr><td>lbtnPrev</td><td><asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" /></td></tr>
  <tr><td>griProduct</td><td><asp:GridView ID="griProduct" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound"><Columns><asp:TemplateField><ItemTemplate><input type="checkbox" name="chkId" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField><asp:BoundField DataField="ProCode" HeaderText="ProCode" /><asp:BoundField DataField="ProName" HeaderText="ProName" /><asp:BoundField DataField="StockNumber" HeaderText="StockNumber" /></Columns></asp:GridView></td></tr>
  <tr><td>txtChoiceWhereValue</td><td><asp:TextBox ID="txtChoiceWhereValue" runat="server" /></td></tr>
  <tr><td>txtGoPage</td><td><asp:TextBox ID="txtGoPage" runat="server" OnTextChanged="txtGoPage_TextChanged" AutoPostBack="true" /></td></tr>
  <tr><td>txtPageSize</td><td><asp:TextBox ID="txtPageSize" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
