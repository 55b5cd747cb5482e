<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_PaymentMode.aspx.cs" Inherits="MisaZo.Web.Admin._PaymentMode" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>支付方式</title></head>
<body>
<form id="form1" runat="server">
<p><a href="_PaymentMode_Add.aspx">添加支付方式</a></p><table>
  <tr><td></td><td><asp:LinkButton ID="lbDelAll" runat="server" Text="删除所选" OnClick="lbDelAll_Click" OnClientClick="return pickSelected();" /></td></tr>
  <tr><td></td><td><input type="hidden" id="hidSelectAll" runat="server" /></td></tr>
  <tr><td></td><td><asp:GridView ID="griPaymentMode" runat="server" AutoGenerateColumns="false"><Columns>
<asp:TemplateField><ItemTemplate><input type="checkbox" name="chkSel" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="AutoId" HeaderText="编号" />
<asp:BoundField DataField="PaymentModeName" HeaderText="支付方式名称" />
<asp:BoundField DataField="BankName" HeaderText="开户银行" />
<asp:BoundField DataField="AccountId" HeaderText="帐号" />
<asp:BoundField DataField="Payee" HeaderText="收款人" />
<asp:BoundField DataField="IsOpen" HeaderText="是否开启" />
<asp:HyperLinkField Text="编辑" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="_PaymentMode_Edit.aspx?autoid={0}" />
</Columns></asp:GridView></td></tr>
  <tr><td></td><td><asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" /></td></tr>
  <tr><td></td><td><asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" /></td></tr>
  <tr><td></td><td><asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" /></td></tr>
  <tr><td></td><td><asp:LinkButton ID="lbtnLast" runat="server" Text="尾页" OnClick="lbtnLast_Click" /></td></tr>
  <tr><td>转到页</td><td><asp:TextBox ID="txtGoPage" runat="server" Columns="3" AutoPostBack="true" OnTextChanged="txtGoPage_TextChanged" /></td></tr>
</table>
<script type="text/javascript">function pickSelected(){var v=[],c=document.getElementsByName("chkSel");for(var i=0;i<c.length;i++)if(c[i].checked)v.push(c[i].value);document.getElementById("hidSelectAll").value=v.join(",");return v.length>0&&confirm("确定删除所选记录？");}</script>
</form>
</body>
</html>