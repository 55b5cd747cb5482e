<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_Dep.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_Dep" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>部门管理</title>
<script type="text/javascript">
// 选中行的编号(第二列)以逗号分隔写入 hidSelectAll
function selectIds(gridId) { var v = [], g = document.getElementById(gridId), c = g ? g.getElementsByTagName("input") : [];
  for (var i = 0; i < c.length; i++) if (c[i].type == "checkbox" && c[i].checked) { var tr = c[i].parentNode; while (tr.tagName != "TR") tr = tr.parentNode; v.push(tr.cells[1].innerText.trim()); }
  document.getElementById("hidSelectAll").value = v.join(","); return v.length > 0 && confirm("确定删除选中的记录吗？"); }
</script>
</head>
<body>
<form id="form1" runat="server">
<p><a href="Dep_Add.aspx">添加部门</a>
 <asp:LinkButton ID="lbDelAll" runat="server" Text="删除选中" OnClientClick="return selectIds('griDep');" OnClick="lbDelAll_Click" />
 <input type="hidden" id="hidSelectAll" runat="server" /></p>
<asp:GridView ID="griDep" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:TemplateField><ItemTemplate><input type="checkbox" /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="AutoId" HeaderText="编号" />
    <asp:BoundField DataField="DepName" HeaderText="部门名称" />
    <asp:TemplateField HeaderText="上级部门"><ItemTemplate><%# GetDepName(Eval("ParentDepId")) %></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="AddingTime" HeaderText="添加时间" />
    <asp:BoundField DataField="AlteringTime" HeaderText="修改时间" />
    <asp:TemplateField HeaderText="操作"><ItemTemplate><a href='MisaZo.Dep.Edit.aspx?autoid=<%# Eval("AutoId") %>'>修改</a></ItemTemplate></asp:TemplateField>
  </Columns>
</asp:GridView>
<p><asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" /> <asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" /> <asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" /> <asp:LinkButton ID="lbtnLast" runat="server" Text="末页" OnClick="lbtnLast_Click" /> 转到 <asp:TextBox ID="txtGoPage" runat="server" Columns="3" AutoPostBack="true" OnTextChanged="txtGoPage_TextChanged" /> 页</p>
</form>
</body>
</html>
