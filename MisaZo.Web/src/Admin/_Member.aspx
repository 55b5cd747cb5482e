<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_Member.aspx.cs" Inherits="MisaZo.Web.Admin._Member" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>会员管理</title>
<script type="text/javascript">
function getSel(){var v=[],c=document.getElementsByName('chkSel');for(var i=0;i<c.length;i++)if(c[i].checked)v.push(c[i].value);document.getElementById('hidSelectAll').value=v.join(',');return v.length>0&&confirm('确定删除选中的记录吗？');}
</script>
</head>
<body>
<form id="form1" runat="server">
会员帐号：<input type="text" id="txtMemberId" runat="server" />
姓名：<input type="text" id="txtFullName" runat="server" />
Email：<input type="text" id="txtMail" runat="server" />
注册日期：<input type="text" id="txtStartTime" runat="server" />
<asp:Button ID="Button1" runat="server" Text="查询" OnClick="btnSearch_Click" />
<input type="button" id="btnTrigger" runat="server" value="刷新" />
<div id="Container">
<asp:GridView ID="griMember" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound">
  <Columns>
    <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkSel" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField>
    <asp:HyperLinkField DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="Edit.2.aspx?autoid={0}" DataTextField="MemberId" HeaderText="会员帐号" />
    <asp:BoundField DataField="FullName" HeaderText="姓名" />
    <asp:BoundField DataField="Telephone" HeaderText="电话" />
    <asp:BoundField DataField="CompanyName" HeaderText="公司" />
    <asp:BoundField DataField="AddingTime" HeaderText="注册时间" />
    <asp:TemplateField HeaderText="禁用"><ItemTemplate><%# ChangeStrToBool(Eval("IsBanned").ToString()) ? "已禁用" : "正常" %></ItemTemplate></asp:TemplateField>
  </Columns>
</asp:GridView>
</div>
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
