<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Product.aspx.cs" Inherits="MisaZo.Web.Admin._Product" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>商品</title></head>
<body>
<form id="form1" runat="server">
<h3>商品</h3>
<table>
  <tr><td>商品编号</td><td><input type="text" id="txtProId" runat="server" /></td></tr>
  <tr><td>商品名称</td><td><input type="text" id="txtProName" runat="server" /></td></tr>
  <tr><td>添加日期</td><td><input type="text" id="txtStartTime" runat="server" /></td></tr>
  <tr><td>商品分类</td><td><asp:DropDownList ID="ddlCategory" runat="server"></asp:DropDownList></td></tr>
  <tr><td>是否发布</td><td><asp:DropDownList ID="DDlIsChecked" runat="server"><asp:ListItem Value="null">全部</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList></td></tr>
  <tr><td></td><td><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></td></tr>
</table>
<asp:GridView ID="griProduct" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound"><Columns><asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkId" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField><asp:BoundField DataField="ProCode" HeaderText="商品编号" /><asp:BoundField DataField="ProName" HeaderText="商品名称" /><asp:BoundField DataField="StockNumber" HeaderText="库存" /><asp:BoundField DataField="CostPrice" HeaderText="成本价" /><asp:BoundField DataField="Unit" HeaderText="单位" /><asp:BoundField DataField="IsPublished" HeaderText="是否发布" /><asp:BoundField DataField="SellNum" HeaderText="销量" /><asp:HyperLinkField Text="编辑" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="Edit.aspx?AutoId={0}" /><asp:HyperLinkField Text="会员价" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="MisaZo_MemberRankPrice.aspx?autoId={0}" /><asp:HyperLinkField Text="侧面图" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="MisaZo_ProSideView.aspx?autoId={0}" /></Columns></asp:GridView>
<p><asp:LinkButton ID="lbDelAll" runat="server" Text="删除所选" OnClientClick="return selAll();" OnClick="lbDelAll_Click" /> <input type="hidden" id="hidSelectAll" runat="server" /></p>
<p><asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" /> <asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" /> <asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" /> <asp:LinkButton ID="lbtnLast" runat="server" Text="尾页" OnClick="lbtnLast_Click" /> 转到 <asp:TextBox ID="txtGoPage" runat="server" Columns="3" OnTextChanged="txtGoPage_TextChanged" AutoPostBack="true" /> 页</p>
<p><a href="Product_Add.aspx">添加商品</a></p>
<script type="text/javascript">function selAll(){var a=[],c=document.getElementsByName('chkId');for(var i=0;i<c.length;i++)if(c[i].checked)a.push(c[i].value);document.getElementById('hidSelectAll').value=a.join(',');return a.length>0;}</script>
</form>
</body>
</html>
