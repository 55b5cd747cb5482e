<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_ProAttribute.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_ProAttribute" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>商品属性</title></head>
<body>
<form id="form1" runat="server">
<h3>商品属性</h3>
<table>
  <tr><td>ddlCategory</td><td><asp:DropDownList ID="ddlCategory" runat="server"></asp:DropDownList></td></tr>
  <tr><td>btnSearch</td><td><asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></td></tr>
  <tr><td>lbDelAll</td><td><asp:LinkButton ID="lbDelAll" runat="server" Text="删除所选" OnClientClick="return selAll();" OnClick="lbDelAll_Click" /></td></tr>
  <tr><td>hidSelectAll</td><td><input type="hidden" id="hidSelectAll" runat="server" /></td></tr>
  <tr><td>griProAttribute</td><td><asp:GridView ID="griProAttribute" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound"><Columns><asp:TemplateField><ItemTemplate><input type="checkbox" name="chkId" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField><asp:BoundField DataField="CatName" HeaderText="CatName" /><asp:BoundField DataField="AttrName" HeaderText="AttrName" /><asp:BoundField DataField="AttrType" HeaderText="AttrType" /><asp:BoundField DataField="IsRequired" HeaderText="IsRequired" /><asp:BoundField DataField="OptionalValue" HeaderText="OptionalValue" /><asp:BoundField DataField="SortingValue" HeaderText="SortingValue" /><asp:HyperLinkField Text="编辑" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="MisaZo_ProAttribute_Edit.aspx?AutoId={0}" /></Columns></asp:GridView></td></tr>
  <tr><td>txtPageSize</td><td><asp:TextBox ID="txtPageSize" runat="server" /></td></tr>
  <tr><td>lbtnFirst</td><td><asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" /></td></tr>
  <tr><td>lbtnPrev</td><td><asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" /></td></tr>
  <tr><td>lbtnNext</td><td><asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" /></td></tr>
  <tr><td>lbtnLast</td><td><asp:LinkButton ID="lbtnLast" runat="server" Text="尾页" OnClick="lbtnLast_Click" /></td></tr>
  <tr><td>txtGoPage</td><td><asp:TextBox ID="txtGoPage" runat="server" OnTextChanged="txtGoPage_TextChanged" AutoPostBack="true" /></td></tr>
</table>
<p><a href="MisaZo_ProAttribute_Add.aspx">添加属性</a></p>
<script type="text/javascript">function selAll(){var a=[],c=document.getElementsByName('chkId');for(var i=0;i<c.length;i++)if(c[i].checked)a.push(c[i].value);document.getElementById('hidSelectAll').value=a.join(',');return a.length>0;}</script>
</form>
</body>
</html>
