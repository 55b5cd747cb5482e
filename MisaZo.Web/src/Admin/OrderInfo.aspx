<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OrderInfo.aspx.cs" Inherits="MisaZo.Web.Admin._OrderInfo" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>订单管理</title>
<script type="text/javascript">
function getSel(){var v=[],c=document.getElementsByName('chkSel');for(var i=0;i<c.length;i++)if(c[i].checked)v.push(c[i].value);document.getElementById('hidSelectAll').value=v.join(',');return v.length>0&&confirm('确定删除选中的订单吗？');}
</script>
</head>
<body>
<form id="form1" runat="server">
会员帐号：<input type="text" id="txtAutoId" runat="server" />
收货人：<input type="text" id="txtConsigneeName" runat="server" />
送货日期：<input type="text" id="txtStartTime" runat="server" />
是否付款：<asp:DropDownList ID="DDlPaidFlag" runat="server"><asp:ListItem Value="null">全部</asp:ListItem><asp:ListItem Value="true">已付款</asp:ListItem><asp:ListItem Value="false">未付款</asp:ListItem></asp:DropDownList>
是否取消：<asp:DropDownList ID="DDlIsCanceied" runat="server"><asp:ListItem Value="null">全部</asp:ListItem><asp:ListItem Value="true">已取消</asp:ListItem><asp:ListItem Value="false">未取消</asp:ListItem></asp:DropDownList>
<asp:Button ID="Button1" runat="server" Text="查询" OnClick="btnSearch_Click" />
<input type="button" id="btnTrigger" runat="server" value="刷新" />
<div id="Container">
<asp:GridView ID="griOrderInfo" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound">
  <Columns>
    <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkSel" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="订单号"><ItemTemplate><a href='OrderDetails.aspx?AutoId=<%# Eval("AutoId") %>&memid=<%# UrlParamEncrypt(Eval("MemberId").ToString()) %>'><%# Eval("OrderId") %></a></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="MemberId" HeaderText="会员" />
    <asp:BoundField DataField="TotalCost" HeaderText="总金额" />
    <asp:TemplateField HeaderText="订单状态"><ItemTemplate><%# HandleOrderStatus(Eval("OrderStatusID")) %></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="付款"><ItemTemplate><%# ChangeStrToBool(Eval("PaidFlag").ToString()) ? "已付款" : "未付款" %></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="取消"><ItemTemplate><%# ChangeStrToBool(Eval("IsCanceled").ToString()) ? "已取消" : "" %></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="DeliveryTime" HeaderText="送货日期" DataFormatString="{0:yyyy-MM-dd}" />
    <asp:BoundField DataField="AddingTime" HeaderText="下单时间" />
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
