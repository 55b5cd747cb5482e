<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_ProductForRechargeCard.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_ProductForRechargeCard" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>选择充值卡商品</title>
<script type="text/javascript">
function choose(id){if(window.opener&&window.opener.document.getElementById('txtRelatingProId')){window.opener.document.getElementById('txtRelatingProId').value=id;window.close();}}
</script>
</head>
<body>
<form id="form1" runat="server">
商品编码：<input type="text" id="txtProId" runat="server" />
商品名称：<input type="text" id="txtProName" runat="server" />
添加日期：<input type="text" id="txtStartTime" runat="server" />
分类：<asp:DropDownList ID="ddlCategory" runat="server" />
发布：<asp:DropDownList ID="DDlIsChecked" runat="server"><asp:ListItem Value="null">全部</asp:ListItem><asp:ListItem Value="true">已发布</asp:ListItem><asp:ListItem Value="false">未发布</asp:ListItem></asp:DropDownList>
<asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
<asp:GridView ID="griProduct" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound">
  <Columns>
    <asp:BoundField DataField="AutoId" HeaderText="编号" />
    <asp:BoundField DataField="ProCode" HeaderText="编码" />
    <asp:BoundField DataField="ProName" HeaderText="名称" />
    <asp:BoundField DataField="retailprice" HeaderText="价格" />
    <asp:TemplateField HeaderText="选择"><ItemTemplate><a href="javascript:choose('<%# Eval("AutoId") %>')">选择</a></ItemTemplate></asp:TemplateField>
  </Columns>
</asp:GridView>
<asp:LinkButton ID="lbtnFirst" runat="server" OnClick="lbtnFirst_Click">首页</asp:LinkButton>
<asp:LinkButton ID="lbtnPrev" runat="server" OnClick="lbtnPrev_Click">上一页</asp:LinkButton>
<asp:LinkButton ID="lbtnNext" runat="server" OnClick="lbtnNext_Click">下一页</asp:LinkButton>
<asp:LinkButton ID="lbtnLast" runat="server" OnClick="lbtnLast_Click">末页</asp:LinkButton>
每页<asp:TextBox ID="txtPageSize" runat="server" Columns="3" />条 转到<asp:TextBox ID="txtGoPage" runat="server" Columns="3" AutoPostBack="true" OnTextChanged="txtGoPage_TextChanged" />页
</form>
</body>
</html>
