<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_CouponLog.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_CouponLog" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>优惠券使用记录</title></head>
<body>
<form id="form1" runat="server">
<h3>优惠券使用记录</h3>
<asp:GridView ID="griCouponLog" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound">
  <Columns>
    <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkId" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="CouponId" HeaderText="优惠券ID" />
    <asp:BoundField DataField="OrderId" HeaderText="订单号" />
    <asp:BoundField DataField="MemberId" HeaderText="会员帐号" />
    <asp:BoundField DataField="ConsumeSum" HeaderText="抵扣金额" />
    <asp:BoundField DataField="AddingTime" HeaderText="使用时间" />
  </Columns>
</asp:GridView>
<input type="hidden" id="hidSelectAll" runat="server" />
<p>
<asp:LinkButton ID="lbDelAll" runat="server" Text="删除所选" OnClientClick="return selAll();" OnClick="lbDelAll_Click" />
每页<asp:TextBox ID="txtPageSize" runat="server" ReadOnly="true" Columns="3" />条
<asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" />
<asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" />
<asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" />
<asp:LinkButton ID="lbtnLast" runat="server" Text="尾页" OnClick="lbtnLast_Click" />
转到<asp:TextBox ID="txtGoPage" runat="server" Columns="3" OnTextChanged="txtGoPage_TextChanged" AutoPostBack="true" />页
</p>
<script type="text/javascript">function selAll(){var a=[],c=document.getElementsByName('chkId');for(var i=0;i<c.length;i++)if(c[i].checked)a.push(c[i].value);document.getElementById('hidSelectAll').value=a.join(',');return a.length>0;}</script>
</form>
</body>
</html>
