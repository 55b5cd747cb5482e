<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_Coupon.aspx.cs" Inherits="MisaZo.Web.Admin._Coupon" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>优惠券</title></head>
<body>
<form id="form1" runat="server">
<h3>优惠券</h3>
<table>
  <tr><td>Button1</td><td><asp:Button ID="Button1" runat="server" Text="查询" OnClick="btnSearch_Click" /></td></tr>
  <tr><td>ddlIsUsed</td><td><asp:DropDownList ID="ddlIsUsed" runat="server"><asp:ListItem Value="null">全部</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList></td></tr>
  <tr><td>griCoupon</td><td><asp:GridView ID="griCoupon" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound"><Columns><asp:TemplateField><ItemTemplate><input type="checkbox" name="chkId" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField><asp:BoundField DataField="SerialNum" HeaderText="SerialNum" /><asp:BoundField DataField="FaceValue" HeaderText="FaceValue" /><asp:BoundField DataField="Balance" HeaderText="Balance" /><asp:BoundField DataField="UserId" HeaderText="UserId" /><asp:BoundField DataField="IsUsed" HeaderText="IsUsed" /><asp:BoundField DataField="StartTime" HeaderText="StartTime" /><asp:BoundField DataField="EndTime" HeaderText="EndTime" /><asp:HyperLinkField Text="编辑" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="Coupon_Edit.aspx?AutoId={0}" /></Columns></asp:GridView></td></tr>
  <tr><td>hidSelectAll</td><td><input type="hidden" id="hidSelectAll" runat="server" /></td></tr>
  <tr><td>lbDelAll</td><td><asp:LinkButton ID="lbDelAll" runat="server" Text="删除所选" OnClientClick="return selAll();" OnClick="lbDelAll_Click" /></td></tr>
  <tr><td>lbtnFirst</td><td><asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" /></td></tr>
  <tr><td>lbtnLast</td><td><asp:LinkButton ID="lbtnLast" runat="server" Text="尾页" OnClick="lbtnLast_Click" /></td></tr>
  <tr><td>lbtnNext</td><td><asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" /></td></tr>
  <tr><td>lbtnPrev</td><td><asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" /></td></tr>
  <tr><td>txtEndTime</td><td><asp:TextBox ID="txtEndTime" runat="server" /></td></tr>
  <tr><td>txtFaceValue</td><td><asp:TextBox ID="txtFaceValue" runat="server" /></td></tr>
  <tr><td>txtFullName</td><td><asp:TextBox ID="txtFullName" runat="server" /></td></tr>
  <tr><td>txtGoPage</td><td><asp:TextBox ID="txtGoPage" runat="server" OnTextChanged="txtGoPage_TextChanged" AutoPostBack="true" /></td></tr>
  <tr><td>txtSerialNum</td><td><asp:TextBox ID="txtSerialNum" runat="server" /></td></tr>
  <tr><td>txtStartTime</td><td><asp:TextBox ID="txtStartTime" runat="server" /></td></tr>
</table>
<p><a href="Coupon_Add.aspx">生成优惠券</a> <a href="MisaZo_CouponLog.aspx">使用记录</a></p>
<script type="text/javascript">function selAll(){var a=[],c=document.getElementsByName('chkId');for(var i=0;i<c.length;i++)if(c[i].checked)a.push(c[i].value);document.getElementById('hidSelectAll').value=a.join(',');return a.length>0;}</script>
</form>
</body>
</html>
