<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OperationLog.aspx.cs" Inherits="MisaZo.Web.Admin._OperationLog" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>操作日志</title>
<script type="text/javascript">
// 选中行的编号(第二列)以逗号分隔写入 hidSelectAll
function selectIds(gridId) { var v = [], g = document.getElementById(gridId), c = g ? g.getElementsByTagName("input") : [];
  for (var i = 0; i < c.length; i++) if (c[i].type == "checkbox" && c[i].checked) { var tr = c[i].parentNode; while (tr.tagName != "TR") tr = tr.parentNode; v.push(tr.cells[1].innerText.trim()); }
  document.getElementById("hidSelectAll").value = v.join(","); return v.length > 0 && confirm("确定删除选中的记录吗？"); }
</script>
</head>
<body>
<form id="form1" runat="server">
<p>表名 <input type="text" id="txtTableName" runat="server" /> 操作类型 <input type="text" id="txtOperatorType" runat="server" />
 操作时间 <input type="text" id="txtAddingTime" runat="server" /> 操作员 <input type="text" id="txtPublisher" runat="server" />
 <asp:Button ID="Button1" runat="server" Text="查询" OnClick="btnSearch_Click" /></p>
<p><asp:LinkButton ID="lbDelAll" runat="server" Text="删除选中" OnClientClick="return selectIds('griOperationLog');" OnClick="lbDelAll_Click" />
 <input type="hidden" id="hidSelectAll" runat="server" /></p>
<asp:GridView ID="griOperationLog" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="AutoId" HeaderText="编号" />
    <asp:BoundField DataField="AccountId" HeaderText="操作员" />
    <asp:BoundField DataField="TableName" HeaderText="表名" />
    <asp:BoundField DataField="PKFieldValue" HeaderText="记录编号" />
    <asp:BoundField DataField="OperatorType" HeaderText="操作类型" />
    <asp:BoundField DataField="OperatorIp" HeaderText="IP地址" />
    <asp:BoundField DataField="OccuringTime" HeaderText="操作时间" />
    <asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="lbDel" runat="server" Text="删除" CommandArgument='<%# Eval("AutoId") %>' OnClick="lbDel_Click" /></ItemTemplate></asp:TemplateField>
  </Columns>
</asp:GridView>
<p><asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" /> <asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" /> <asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" /> <asp:LinkButton ID="lbtnLast" runat="server" Text="末页" OnClick="lbtnLast_Click" /> 转到 <asp:TextBox ID="txtGoPage" runat="server" Columns="3" AutoPostBack="true" OnTextChanged="txtGoPage_TextChanged" /> 页</p>
</form>
</body>
</html>
