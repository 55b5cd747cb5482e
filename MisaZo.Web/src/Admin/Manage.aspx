<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Manage.aspx.cs" Inherits="MisaZo.Web.Admin._OrderStatus" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>订单状态</title>
<script type="text/javascript">
function getSel(){var v=[],c=document.getElementsByName('chkSel');for(var i=0;i<c.length;i++)if(c[i].checked)v.push(c[i].value);document.getElementById('hidSelectAll').value=v.join(',');return v.length>0&&confirm('确定删除选中的记录吗？');}
</script>
</head>
<body>
<form id="form1" runat="server">
<a href="OrderStatus_Add.aspx">添加订单状态</a>
<asp:GridView ID="griOrderStatus" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound">
  <Columns>
    <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkSel" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="StatusName" HeaderText="状态名称" />
    <asp:BoundField DataField="SortingValue" HeaderText="排序" />
    <asp:BoundField DataField="AddingTime" HeaderText="添加时间" />
    <asp:BoundField DataField="AlteringTime" HeaderText="修改时间" />
    <asp:HyperLinkField DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="_OrderStatus_Edit.aspx?autoid={0}" Text="编辑" />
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
