<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Supplier.aspx.cs" Inherits="MisaZo.Web.Admin._Supplier" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>供应商</title></head>
<body>
<form id="form1" runat="server">
<h3>供应商</h3>
<table>
  <tr><td>供应商名称</td><td><input type="text" id="txtSupplierName" runat="server" /></td></tr>
  <tr><td>联系人</td><td><input type="text" id="txtContact" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="查询" OnClick="btnSearch_Click" /></td></tr>
</table>
<asp:GridView ID="griSupplier" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound"><Columns><asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkId" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField><asp:BoundField DataField="SupplierName" HeaderText="供应商名称" /><asp:BoundField DataField="Address" HeaderText="地址" /><asp:BoundField DataField="Contact" HeaderText="联系人" /><asp:BoundField DataField="AddingTime" HeaderText="添加时间" /><asp:HyperLinkField Text="编辑" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="_Supplier_Edit.aspx?AutoId={0}" /></Columns></asp:GridView>
<p><asp:LinkButton ID="lbDelAll" runat="server" Text="删除所选" OnClientClick="return selAll();" OnClick="lbDelAll_Click" /> <input type="hidden" id="hidSelectAll" runat="server" /></p>
<p><asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" /> <asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" /> <asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" /> <asp:LinkButton ID="lbtnLast" runat="server" Text="尾页" OnClick="lbtnLast_Click" /> 转到 <asp:TextBox ID="txtGoPage" runat="server" Columns="3" OnTextChanged="txtGoPage_TextChanged" AutoPostBack="true" /> 页</p>
<p><a href="Supplier_Add.aspx">添加供应商</a></p>
<script type="text/javascript">function selAll(){var a=[],c=document.getElementsByName('chkId');for(var i=0;i<c.length;i++)if(c[i].checked)a.push(c[i].value);document.getElementById('hidSelectAll').value=a.join(',');return a.length>0;}</script>
</form>
</body>
</html>
