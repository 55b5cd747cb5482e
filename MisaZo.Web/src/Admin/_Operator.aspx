<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_Operator.aspx.cs" Inherits="MisaZo.Web.Admin._Operator" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>管理员管理</title>
<script type="text/javascript">
// 选中行的编号(第二列)以逗号分隔写入 hidSelectAll
function selectIds(gridId) { var v = [], g = document.getElementById(gridId), c = g ? g.getElementsByTagName("input") : [];
  for (var i = 0; i < c.length; i++) if (c[i].type == "checkbox" && c[i].checked) { var tr = c[i].parentNode; while (tr.tagName != "TR") tr = tr.parentNode; v.push(tr.cells[1].innerText.trim()); }
  document.getElementById("hidSelectAll").value = v.join(","); return v.length > 0 && confirm("确定删除选中的记录吗？"); }
</script>
</head>
<body>
<form id="form1" runat="server">
<p>帐号 <input type="text" id="txtAccountId" runat="server" /> 姓名 <input type="text" id="txtName" runat="server" />
 邮箱 <input type="text" id="txtEmail" runat="server" /> 添加时间 <input type="text" id="txtStartTime" runat="server" />
 <asp:Button ID="Button1" runat="server" Text="查询" OnClick="btnSearch_Click" /></p>
<p><a href="Operator_Add.aspx">添加管理员</a>
 <asp:LinkButton ID="lbDelAll" runat="server" Text="删除选中" OnClientClick="return selectIds('griOperator');" OnClick="lbDelAll_Click" />
 <asp:LinkButton ID="LBSuspendAll" runat="server" Text="暂停选中" OnClick="LBSuspendAll_Click" />
 <asp:LinkButton ID="LBReStartAll" runat="server" Text="恢复选中" OnClick="LBReStartAll_Click" />
 <input type="hidden" id="hidSelectAll" runat="server" /></p>
<asp:GridView ID="griOperator" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:TemplateField><ItemTemplate><asp:CheckBox ID="ckbAll" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="AutoId" HeaderText="编号" />
    <asp:BoundField DataField="AccountId" HeaderText="帐号" />
    <asp:BoundField DataField="Name" HeaderText="姓名" />
    <asp:BoundField DataField="Email" HeaderText="邮箱" />
    <asp:BoundField DataField="AddingTime" HeaderText="添加时间" />
    <asp:BoundField DataField="AlteringTime" HeaderText="修改时间" />
    <asp:BoundField DataField="IsBanned" HeaderText="暂停" />
    <asp:TemplateField HeaderText="操作"><ItemTemplate>
      <a href='Operator_Edit.aspx?autoid=<%# Eval("AutoId") %>'>修改</a>
      <a href='Operator_Rights.aspx?AutoId=<%# Eval("AutoId") %>'>权限</a>
      <a href='Rights.aspx?autoid=<%# Eval("AutoId") %>'>分配权限</a>
    </ItemTemplate></asp:TemplateField>
  </Columns>
</asp:GridView>
<p><asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" /> <asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" /> <asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" /> <asp:LinkButton ID="lbtnLast" runat="server" Text="末页" OnClick="lbtnLast_Click" /> 转到 <asp:TextBox ID="txtGoPage" runat="server" Columns="3" AutoPostBack="true" OnTextChanged="txtGoPage_TextChanged" /> 页</p>
</form>
</body>
</html>
