<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_ProUnit.aspx.cs" Inherits="MisaZo.Web.Admin._ProUnit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>商品单位</title></head>
<body>
<form id="form1" runat="server">
<h3>商品单位</h3>
<asp:GridView ID="griProUnit" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound"><Columns><asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkId" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField><asp:BoundField DataField="UnitName" HeaderText="单位名称" /><asp:BoundField DataField="AddingTime" HeaderText="添加时间" /><asp:BoundField DataField="AlteringTime" HeaderText="修改时间" /><asp:HyperLinkField Text="编辑" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="ProUnit_Edit.aspx?AutoId={0}" /></Columns></asp:GridView>
<p><asp:LinkButton ID="lbDelAll" runat="server" Text="删除所选" OnClientClick="return selAll();" OnClick="lbDelAll_Click" /> <input type="hidden" id="hidSelectAll" runat="server" /></p>
<p><asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" /> <asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" /> <asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" /> <asp:LinkButton ID="lbtnLast" runat="server" Text="尾页" OnClick="lbtnLast_Click" /> 转到 <asp:TextBox ID="txtGoPage" runat="server" Columns="3" OnTextChanged="txtGoPage_TextChanged" AutoPostBack="true" /> 页</p>
<p><a href="ProUnit_Add.aspx">添加单位</a></p>
<script type="text/javascript">function selAll(){var a=[],c=document.getElementsByName('chkId');for(var i=0;i<c.length;i++)if(c[i].checked)a.push(c[i].value);document.getElementById('hidSelectAll').value=a.join(',');return a.length>0;}</script>
</form>
</body>
</html>
