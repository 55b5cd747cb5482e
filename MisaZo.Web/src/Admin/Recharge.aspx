<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Recharge.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_Recharge" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>会员充值</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>操作类型：</td><td><asp:RadioButtonList ID="rblType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Selected="True">充值</asp:ListItem><asp:ListItem>扣款</asp:ListItem></asp:RadioButtonList></td></tr>
  <tr><td>会员帐号：</td><td><asp:TextBox ID="txtMemberId" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnSearch" runat="server" Text="检查帐号" OnClick="btnSearch_Click" CausesValidation="false" /></td></tr>
  <tr><td>提示：</td><td><asp:Label ID="lblExistsTips" runat="server" /><asp:RequiredFieldValidator ID="rfvMemberId" runat="server" ControlToValidate="txtMemberId" ErrorMessage="必填" /></td></tr>
  <tr><td>金额：</td><td><asp:TextBox ID="txtHandleNum" runat="server" /><asp:RequiredFieldValidator ID="rfvDealNum" runat="server" ControlToValidate="txtHandleNum" ErrorMessage="必填" /><asp:RegularExpressionValidator ID="revDealNum" runat="server" ControlToValidate="txtHandleNum" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="格式不正确" /></td></tr>
  <tr><td>币种：</td><td><asp:DropDownList ID="ddlCurrencyName" runat="server"></asp:DropDownList></td></tr>
  <tr><td>支付方式：</td><td><asp:DropDownList ID="ddlPayType" runat="server"></asp:DropDownList></td></tr>
  <tr><td>备注：</td><td><asp:TextBox ID="txtRemarks" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" /></td></tr>
</table>
</form>
</body>
</html>
