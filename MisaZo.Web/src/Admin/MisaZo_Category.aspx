<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_Category.aspx.cs" Inherits="MisaZo.Web.Admin._Category" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>商品分类</title></head>
<body>
<form id="form1" runat="server">
<h3>商品分类</h3>
<script type="text/javascript" src="js/dtree.js"></script>
<%= CategoryTableTree %>
<script type="text/javascript">var c=document.getElementsByName('ckbAll');for(var i=0;i<c.length;i++)c[i].parentNode.insertAdjacentHTML('beforeend',' <a href="category_edit.aspx?autoid='+c[i].value+'">编辑</a>');</script>
<p><asp:LinkButton ID="lbDelAll" runat="server" Text="删除所选" OnClientClick="return selAll();" OnClick="lbDelAll_Click" /> <input type="hidden" id="hidSelectAll" runat="server" /></p>
<p><a href="_Category_Add.aspx">添加分类</a></p>
<script type="text/javascript">function selAll(){var a=[],c=document.getElementsByName('ckbAll');for(var i=0;i<c.length;i++)if(c[i].checked)a.push(c[i].value);document.getElementById('hidSelectAll').value=a.join(',');return a.length>0;}</script>
</form>
</body>
</html>
