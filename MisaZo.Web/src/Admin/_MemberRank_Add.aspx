<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_MemberRank_Add.aspx.cs" Inherits="MisaZo.Web.Admin._MemberRank_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加会员等级</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>等级名称：</td><td><asp:TextBox ID="txtRandName" runat="server" /><asp:RequiredFieldValidator ID="rfvRankName" runat="server" ControlToValidate="txtRandName" ErrorMessage="必填" /></td></tr>
  <tr><td>所需消费金额：</td><td><asp:TextBox ID="txtNeedResumingMoney" runat="server" /><asp:RequiredFieldValidator ID="rfvConsumeNum" runat="server" ControlToValidate="txtNeedResumingMoney" ErrorMessage="必填" /><asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtNeedResumingMoney" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="格式不正确" /></td></tr>
  <tr><td>所需积分：</td><td><asp:TextBox ID="txtNeedPointsNum" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtNeedPointsNum" ErrorMessage="必填" /><asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtNeedPointsNum" ValidationExpression="^\d+$" ErrorMessage="格式不正确" /></td></tr>
  <tr><td>折扣(%)：</td><td><asp:TextBox ID="txtDiscount" runat="server" /><asp:RequiredFieldValidator ID="rfvDiscount" runat="server" ControlToValidate="txtDiscount" ErrorMessage="必填" /><asp:RegularExpressionValidator ID="revDiscount" runat="server" ControlToValidate="txtDiscount" ValidationExpression="^(100|[1-9]?\d)$" ErrorMessage="格式不正确" /></td></tr>
  <tr><td>排序值：</td><td><asp:TextBox ID="txtSortingValue" runat="server" /><asp:RequiredFieldValidator ID="rfvSortingValue" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="必填" /><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ValidationExpression="^\d+$" ErrorMessage="格式不正确" /></td></tr>
  <tr><td>备注：</td><td><asp:TextBox ID="txtRemarks" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>
