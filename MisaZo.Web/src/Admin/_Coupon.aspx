<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_Coupon.aspx.cs" Inherits="MisaZo.Web.Admin._Coupon" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>优惠券</title></head>
<body>
<form id="form1" runat="server">
<h3>优惠券</h3>
<p>
优惠券编号：<asp:TextBox ID="txtSerialNum" runat="server" />
面值：<asp:TextBox ID="txtFaceValue" runat="server" Columns="6" />
使用会员：<asp:TextBox ID="txtFullName" runat="server" />
启用日期：<asp:TextBox ID="txtStartTime" runat="server" Columns="10" />
结束日期：<asp:TextBox ID="txtEndTime" runat="server" Columns="10" />
已使用：<asp:DropDownList ID="ddlIsUsed" runat="server"><asp:ListItem Value="null">全部</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList>
<asp:Button ID="Button1" runat="server" Text="查询" OnClick="btnSearch_Click" />
</p>
<asp:GridView ID="griCoupon" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound">
  <Columns>
    <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkId" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="SerialNum" HeaderText="优惠券编号" />
    <asp:BoundField DataField="FaceValue" HeaderText="面值" />
    <asp:BoundField DataField="Balance" HeaderText="余额" />
    <asp:BoundField DataField="UserId" HeaderText="使用会员" />
    <asp:TemplateField HeaderText="已使用"><ItemTemplate><%# ChangeStrToBool(Eval("IsUsed").ToString()) ? "是" : "否" %></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="StartTime" HeaderText="启用日期" />
    <asp:BoundField DataField="EndTime" HeaderText="结束日期" />
    <asp:TemplateField HeaderText="是否过期"><ItemTemplate><%# CheckTime(Eval("EndTime")) ? "未过期" : "已过期" %></ItemTemplate></asp:TemplateField>
    <asp:HyperLinkField Text="编辑" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="Coupon_Edit.aspx?AutoId={0}" />
  </Columns>
</asp:GridView>
<input type="hidden" id="hidSelectAll" runat="server" />
<p>
<asp:LinkButton ID="lbDelAll" runat="server" Text="删除所选" OnClientClick="return selAll();" OnClick="lbDelAll_Click" />
<asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" />
<asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" />
<asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" />
<asp:LinkButton ID="lbtnLast" runat="server" Text="尾页" OnClick="lbtnLast_Click" />
转到<asp:TextBox ID="txtGoPage" runat="server" Columns="3" OnTextChanged="txtGoPage_TextChanged" AutoPostBack="true" />页
</p>
<p><a href="Coupon_Add.aspx">生成优惠券</a> <a href="MisaZo_CouponLog.aspx">使用记录</a></p>
<script type="text/javascript">function selAll(){var a=[],c=document.getElementsByName('chkId');for(var i=0;i<c.length;i++)if(c[i].checked)a.push(c[i].value);document.getElementById('hidSelectAll').value=a.join(',');return a.length>0;}</script>
</form>
</body>
</html>
