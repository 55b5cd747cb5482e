<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_RechargeCard.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_RechargeCard" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>充值卡管理</title>
<script type="text/javascript">
function getSel(){var v=[],c=document.getElementsByName('chkSel');for(var i=0;i<c.length;i++)if(c[i].checked)v.push(c[i].value);document.getElementById('hidSelectAll').value=v.join(',');return v.length>0&&confirm('确定删除选中的记录吗？');}
</script>
</head>
<body>
<form id="form1" runat="server">
<a href="MisaZo_RechargeCard_Add.aspx">添加充值卡</a><br />
类型：<asp:DropDownList ID="ddlType" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="true">内部卡</asp:ListItem><asp:ListItem Value="false">外部卡</asp:ListItem></asp:DropDownList>
状态：<asp:DropDownList ID="ddlStatus" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">未使用</asp:ListItem><asp:ListItem Value="2">已使用</asp:ListItem><asp:ListItem Value="3">已售出</asp:ListItem></asp:DropDownList>
卡号：<asp:TextBox ID="txtCardNum" runat="server" />
面值：<asp:TextBox ID="txtFaceValue" runat="server" />
过期日期(之前)：<asp:TextBox ID="txtExpiringDate" runat="server" />
<asp:Button ID="Button1" runat="server" Text="查询" OnClick="btnSearch_Click" />
<asp:GridView ID="griRechargeCard" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound">
  <Columns>
    <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkSel" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="CardNum" HeaderText="卡号" />
    <asp:BoundField DataField="FaceValue" HeaderText="面值" />
    <asp:BoundField DataField="Price" HeaderText="售价" />
    <asp:TemplateField HeaderText="类型"><ItemTemplate><%# ChangeStrToBool(Eval("InnerCard").ToString()) ? "内部卡" : "外部卡" %></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="关联商品"><ItemTemplate><%# GetProName(Eval("RelatingProductId"), 10) %></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="ExpiringDate" HeaderText="过期日期" DataFormatString="{0:yyyy-MM-dd}" />
    <asp:TemplateField HeaderText="状态"><ItemTemplate><%# GetStatus(Eval("Status"), Eval("ExpiringDate")) %></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="MemberId" HeaderText="使用会员" />
    <asp:HyperLinkField DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="MisaZo_RechargeCard_Edit.aspx?autoid={0}" Text="编辑" />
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
