<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_ProAttribute.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_ProAttribute" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>商品属性</title></head>
<body>
<form id="form1" runat="server">
<h3>商品属性</h3>
<table>
  <tr><td>所属分类</td><td><asp:DropDownList ID="ddlCategory" runat="server"></asp:DropDownList> <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></td></tr>
</table>
<asp:GridView ID="griProAttribute" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound"><Columns><asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkId" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField><asp:BoundField DataField="CatName" HeaderText="所属分类" /><asp:BoundField DataField="AttrName" HeaderText="属性名称" /><asp:BoundField DataField="AttrType" HeaderText="属性类型" /><asp:BoundField DataField="IsRequired" HeaderText="是否必填" /><asp:BoundField DataField="OptionalValue" HeaderText="可选值" /><asp:BoundField DataField="SortingValue" HeaderText="排序值" /><asp:HyperLinkField Text="编辑" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="MisaZo_ProAttribute_Edit.aspx?AutoId={0}" /></Columns></asp:GridView>
<p><asp:LinkButton ID="lbDelAll" runat="server" Text="删除所选" OnClientClick="return selAll();" OnClick="lbDelAll_Click" /> <input type="hidden" id="hidSelectAll" runat="server" /></p>
<p><asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" /> <asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" /> <asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" /> <asp:LinkButton ID="lbtnLast" runat="server" Text="尾页" OnClick="lbtnLast_Click" />
 每页 <asp:TextBox ID="txtPageSize" runat="server" Columns="3" /> 条 转到 <asp:TextBox ID="txtGoPage" runat="server" Columns="3" OnTextChanged="txtGoPage_TextChanged" AutoPostBack="true" /> 页</p>
<p><a href="MisaZo_ProAttribute_Add.aspx">添加属性</a></p>
<script type="text/javascript">function selAll(){var a=[],c=document.getElementsByName('chkId');for(var i=0;i<c.length;i++)if(c[i].checked)a.push(c[i].value);document.getElementById('hidSelectAll').value=a.join(',');return a.length>0;}</script>
</form>
</body>
</html>
