<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_ProductForSelect.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_ProductForSelect" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>选择商品</title></head>
<body>
<form id="form1" runat="server">
<h3>选择商品</h3>
<table>
  <tr><td>商品分类</td><td><asp:DropDownList ID="ddlCategory" runat="server"></asp:DropDownList></td></tr>
  <tr><td>是否发布</td><td><asp:DropDownList ID="DDlIsChecked" runat="server"><asp:ListItem Value="null">全部</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList></td></tr>
  <tr><td>查询条件</td><td><asp:DropDownList ID="ddlChoiceWhere" runat="server"><asp:ListItem Value="1">商品编号</asp:ListItem><asp:ListItem Value="2">商品名称</asp:ListItem></asp:DropDownList> <asp:TextBox ID="txtChoiceWhereValue" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></td></tr>
</table>
<asp:GridView ID="griProduct" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound"><Columns><asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkId" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField><asp:BoundField DataField="ProCode" HeaderText="商品编号" /><asp:BoundField DataField="ProName" HeaderText="商品名称" /><asp:BoundField DataField="StockNumber" HeaderText="库存" /></Columns></asp:GridView>
<input type="hidden" id="hidSelectAll" runat="server" />
<p><asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" /> <asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" /> <asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" /> <asp:LinkButton ID="lbtnLast" runat="server" Text="尾页" OnClick="lbtnLast_Click" />
 每页 <asp:TextBox ID="txtPageSize" runat="server" Columns="3" /> 条 转到 <asp:TextBox ID="txtGoPage" runat="server" Columns="3" OnTextChanged="txtGoPage_TextChanged" AutoPostBack="true" /> 页</p>
</form>
</body>
</html>
