<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_UserFund.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_UserFund" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>会员资金</title>
<script type="text/javascript">
function getSel(){var v=[],c=document.getElementsByName('chkSel');for(var i=0;i<c.length;i++)if(c[i].checked)v.push(c[i].value);document.getElementById('hidSelectAll').value=v.join(',');return v.length>0&&confirm('确定删除选中的记录吗？');}
</script>
</head>
<body>
<form id="form1" runat="server">
会员帐号：<asp:TextBox ID="txtMemberID" runat="server" />
余额从<asp:TextBox ID="txtStartBalance" runat="server" />到<asp:TextBox ID="txtEndBalance" runat="server" />
<asp:RegularExpressionValidator ID="revStartBalance" runat="server" ControlToValidate="txtStartBalance" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="金额格式不正确" />
<asp:RegularExpressionValidator ID="revEndBalance" runat="server" ControlToValidate="txtEndBalance" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="金额格式不正确" />
<asp:Button ID="Button1" runat="server" Text="查询" OnClick="btnSearch_Click" />
<asp:GridView ID="griUserFund" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound">
  <Columns>
    <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkSel" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="MemberId" HeaderText="会员帐号" />
    <asp:BoundField DataField="FullName" HeaderText="姓名" />
    <asp:BoundField DataField="AccountBalance" HeaderText="帐户余额" />
    <asp:BoundField DataField="TotalConsumingSum" HeaderText="消费总额" />
    <asp:BoundField DataField="PointNum" HeaderText="积分" />
    <asp:BoundField DataField="AddingTime" HeaderText="注册时间" />
  </Columns>
</asp:GridView>
<asp:Label ID="lblNonDataTips" runat="server" />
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
