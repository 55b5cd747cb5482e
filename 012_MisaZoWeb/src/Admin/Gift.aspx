<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Gift.aspx.cs" Inherits="MisaZo.Web.Admin._Gift" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>赠品</title></head>
<body>
<form id="form1" runat="server">
<h3>赠品</h3>
<table>
  <tr><td>txtProId</td><td><input type="text" id="txtProId" runat="server" /></td></tr>
  <tr><td>txtProName</td><td><input type="text" id="txtProName" runat="server" /></td></tr>
  <tr><td>txtStartTime</td><td><input type="text" id="txtStartTime" runat="server" /></td></tr>
  <tr><td>ddlCategory</td><td><asp:DropDownList ID="ddlCategory" runat="server"></asp:DropDownList></td></tr>
  <tr><td>DDlIsChecked</td><td><asp:DropDownList ID="DDlIsChecked" runat="server"><asp:ListItem Value="null">全部</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList></td></tr>
  <tr><td>btnSearch</td><td><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></td></tr>
  <tr><td>lbDelAll</td><td><asp:LinkButton ID="lbDelAll" runat="server" Text="删除所选" OnClientClick="return selAll();" OnClick="lbDelAll_Click" /></td></tr>
  <tr><td>hidSelectAll</td><td><input type="hidden" id="hidSelectAll" runat="server" /></td></tr>
  <tr><td>griGift</td><td><asp:GridView ID="griGift" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound"><Columns><asp:TemplateField><ItemTemplate><input type="checkbox" name="chkId" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField><asp:BoundField DataField="ProCode" HeaderText="ProCode" /><asp:BoundField DataField="ProName" HeaderText="ProName" /><asp:BoundField DataField="StockNumber" HeaderText="StockNumber" /><asp:BoundField DataField="IsPublished" HeaderText="IsPublished" /><asp:BoundField DataField="specialprice" HeaderText="specialprice" /><asp:HyperLinkField Text="编辑" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="_Gift_Edit.aspx?AutoId={0}" /></Columns></asp:GridView></td></tr>
  <tr><td>lbtnFirst</td><td><asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" /></td></tr>
  <tr><td>lbtnPrev</td><td><asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" /></td></tr>
  <tr><td>lbtnNext</td><td><asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" /></td></tr>
  <tr><td>lbtnLast</td><td><asp:LinkButton ID="lbtnLast" runat="server" Text="尾页" OnClick="lbtnLast_Click" /></td></tr>
  <tr><td>txtGoPage</td><td><asp:TextBox ID="txtGoPage" runat="server" OnTextChanged="txtGoPage_TextChanged" AutoPostBack="true" /></td></tr>
</table>
<p><a href="Gift_Add.aspx">添加赠品</a></p>
<script type="text/javascript">function selAll(){var a=[],c=document.getElementsByName('chkId');for(var i=0;i<c.length;i++)if(c[i].checked)a.push(c[i].value);document.getElementById('hidSelectAll').value=a.join(',');return a.length>0;}</script>
</form>
</body>
</html>
