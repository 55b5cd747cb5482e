<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_CouponLog.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_CouponLog" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>优惠券使用记录</title></head>
<body>
<form id="form1" runat="server">
<h3>优惠券使用记录</h3>
<table>
  <tr><td>lbDelAll</td><td><asp:LinkButton ID="lbDelAll" runat="server" Text="删除所选" OnClientClick="return selAll();" OnClick="lbDelAll_Click" /></td></tr>
  <tr><td>hidSelectAll</td><td><input type="hidden" id="hidSelectAll" runat="server" /></td></tr>
  <tr><td>griCouponLog</td><td><asp:GridView ID="griCouponLog" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound"><Columns><asp:TemplateField><ItemTemplate><input type="checkbox" name="chkId" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField><asp:BoundField DataField="CouponId" HeaderText="CouponId" /><asp:BoundField DataField="OrderId" HeaderText="OrderId" /><asp:BoundField DataField="MemberId" HeaderText="MemberId" /><asp:BoundField DataField="ConsumeSum" HeaderText="ConsumeSum" /><asp:BoundField DataField="AddingTime" HeaderText="AddingTime" /></Columns></asp:GridView></td></tr>
  <tr><td>txtPageSize</td><td><asp:TextBox ID="txtPageSize" runat="server" /></td></tr>
  <tr><td>lbtnFirst</td><td><asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" /></td></tr>
  <tr><td>lbtnPrev</td><td><asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" /></td></tr>
  <tr><td>lbtnNext</td><td><asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" /></td></tr>
  <tr><td>lbtnLast</td><td><asp:LinkButton ID="lbtnLast" runat="server" Text="尾页" OnClick="lbtnLast_Click" /></td></tr>
  <tr><td>txtGoPage</td><td><asp:TextBox ID="txtGoPage" runat="server" OnTextChanged="txtGoPage_TextChanged" AutoPostBack="true" /></td></tr>
</table>
<script type="text/javascript">function selAll(){var a=[],c=document.getElementsByName('chkId');for(var i=0;i<c.length;i++)if(c[i].checked)a.push(c[i].value);document.getElementById('hidSelectAll').value=a.join(',');return a.length>0;}</script>
</form>
</body>
</html>
