<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_PointLog.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_PointLog" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>积分日志</title>
<script type="text/javascript">
function getSel(){var v=[],c=document.getElementsByName('chkSel');for(var i=0;i<c.length;i++)if(c[i].checked)v.push(c[i].value);document.getElementById('hidSelectAll').value=v.join(',');return v.length>0&&confirm('确定删除选中的记录吗？');}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="griPointLog" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound">
  <Columns>
    <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkSel" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="MemberId" HeaderText="会员帐号" />
    <asp:TemplateField HeaderText="积分"><ItemTemplate><%# (ChangeStrToBool(Eval("IsPlus").ToString()) ? "+" : "-") + Eval("PointSum") %></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="Remarks" HeaderText="说明" />
    <asp:BoundField DataField="AddingTime" HeaderText="时间" />
  </Columns>
</asp:GridView>
<input type="hidden" id="hidSelectAll" runat="server" />
<asp:LinkButton ID="lbDelAll" runat="server" OnClientClick="return getSel();" OnClick="lbDelAll_Click">删除选中</asp:LinkButton>
<asp:LinkButton ID="lbtnFirst" runat="server" OnClick="lbtnFirst_Click">首页</asp:LinkButton>
<asp:LinkButton ID="lbtnPrev" runat="server" OnClick="lbtnPrev_Click">上一页</asp:LinkButton>
<asp:LinkButton ID="lbtnNext" runat="server" OnClick="lbtnNext_Click">下一页</asp:LinkButton>
<asp:LinkButton ID="lbtnLast" runat="server" OnClick="lbtnLast_Click">末页</asp:LinkButton>
每页<asp:TextBox ID="txtPageSize" runat="server" Columns="3" />条 转到<asp:TextBox ID="txtGoPage" runat="server" Columns="3" AutoPostBack="true" OnTextChanged="txtGoPage_TextChanged" />页
</form>
</body>
</html>
