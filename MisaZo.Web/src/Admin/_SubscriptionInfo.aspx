<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_SubscriptionInfo.aspx.cs" Inherits="MisaZo.Web.Admin._SubscriptionInfo" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>邮件订阅</title>
<script type="text/javascript">
function getSel(){var v=[],c=document.getElementsByName('chkSel');for(var i=0;i<c.length;i++)if(c[i].checked)v.push(c[i].value);document.getElementById('hidSelectAll').value=v.join(',');return v.length>0&&confirm('确定删除选中的记录吗？');}
</script>
</head>
<body>
<form id="form1" runat="server">
<a href="SubscriptionInfo_Add.aspx">添加订阅</a>
邮箱：<input type="text" id="txtEmail" runat="server" />
订阅日期：<input type="text" id="txtStartTime" runat="server" />
状态：<asp:DropDownList ID="DDlIsCanceled" runat="server"><asp:ListItem Value="false">订阅中</asp:ListItem><asp:ListItem Value="true">已退订</asp:ListItem></asp:DropDownList>
<asp:Button ID="Button1" runat="server" Text="查询" OnClick="btnSearch_Click" />
<asp:GridView ID="griSubscriptionInfo" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound">
  <Columns>
    <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkSel" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="Email" HeaderText="邮箱" />
    <asp:TemplateField HeaderText="状态"><ItemTemplate><%# ChangeStrToBool(Eval("IsCanceled").ToString()) ? "已退订" : "订阅中" %></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="AddingTime" HeaderText="订阅时间" />
    <asp:BoundField DataField="BackRemarks" HeaderText="备注" />
    <asp:HyperLinkField DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="Edit.3.aspx?AutoId={0}" Text="编辑" />
    <asp:TemplateField HeaderText="发送邮件"><ItemTemplate><asp:LinkButton ID="lnkBtnSendMail" runat="server" CommandArgument='<%# Eval("Email") %>' OnClick="lnkBtnSendMail_Click">发送邮件</asp:LinkButton></ItemTemplate></asp:TemplateField>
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
