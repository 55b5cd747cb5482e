<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_ConSumeRecord.aspx.cs" Inherits="MisaZo.Web.Admin._ConSumeRecord" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>消费记录</title>
<script type="text/javascript">
function getSel(){var v=[],c=document.getElementsByName('chkSel');for(var i=0;i<c.length;i++)if(c[i].checked)v.push(c[i].value);document.getElementById('hidSelectAll').value=v.join(',');return v.length>0&&confirm('确定删除选中的记录吗？');}
</script>
</head>
<body>
<form id="form1" runat="server">
会员：<input type="text" id="txtFullName" runat="server" />
订单号：<input type="text" id="txtOrderId" runat="server" />
消费金额：<input type="text" id="txtConsumeSum" runat="server" />
消费日期：<input type="text" id="txtOccuringTime" runat="server" />
<asp:Button ID="Button1" runat="server" Text="查询" OnClick="btnSearch_Click" />
<asp:GridView ID="griConSumeRecord" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound">
  <Columns>
    <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkSel" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="MemberId" HeaderText="会员帐号" />
    <asp:BoundField DataField="OrderId" HeaderText="订单号" />
    <asp:BoundField DataField="ConsumeSum" HeaderText="消费金额" />
    <asp:BoundField DataField="OccuringTime" HeaderText="消费时间" />
    <asp:TemplateField HeaderText="删除"><ItemTemplate><asp:LinkButton ID="lbDel" runat="server" CommandArgument='<%# Eval("AutoId") %>' OnClick="lbDel_Click" OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton></ItemTemplate></asp:TemplateField>
  </Columns>
</asp:GridView>
<input type="hidden" id="hidSelectAll" runat="server" />
<asp:LinkButton ID="lbDelAll" runat="server" OnClientClick="return getSel();" OnClick="lbDelAll_Click">删除选中</asp:LinkButton>
<asp:LinkButton ID="lbtnFirst" runat="server" OnClick="lbtnFirst_Click">首页</asp:LinkButton>
<asp:LinkButton ID="lbtnPrev" runat="server" OnClick="lbtnPrev_Click">上一页</asp:LinkButton>
<asp:LinkButton ID="lbtnNext" runat="server" OnClick="lbtnNext_Click">下一页</asp:LinkButton>
<asp:LinkButton ID="lbtnLast" runat="server" OnClick="lbtnLast_Click">末页</asp:LinkButton>
转到<asp:TextBox ID="txtGoPage" runat="server" Columns="3" AutoPostBack="true" OnTextChanged="txtGoPage_TextChanged" />页
</form>
</body>
</html>
