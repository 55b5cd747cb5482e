<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Coupon_Edit.aspx.cs" Inherits="MisaZo.Web.Admin._Coupon_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改优惠券</title></head>
<body>
<form id="form1" runat="server">
<h3>修改优惠券</h3>
<table>
  <tr><td>优惠券编号：</td><td><asp:Label ID="lblSerialNum" runat="server" /></td></tr>
  <tr><td>面值：</td><td><asp:TextBox ID="txtFaceValue" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtFaceValue" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtFaceValue" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>余额：</td><td><asp:TextBox ID="txtBalance" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtBalance" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>使用会员：</td><td><input type="text" id="txtUserId" runat="server" /> <select id="ddlMember" runat="server"></select></td></tr>
  <tr><td>启用日期：</td><td><input type="text" id="txtStartTime" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtStartTime" ErrorMessage="*" Display="Dynamic" /></td></tr>
  <tr><td>结束日期：</td><td><input type="text" id="txtEndTime" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtEndTime" ErrorMessage="*" Display="Dynamic" /></td></tr>
  <tr><td>已使用：</td><td><asp:CheckBox ID="chkIsUsed" runat="server" /></td></tr>
  <tr><td>备注：</td><td><asp:TextBox ID="txtRemarks" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnEdit" runat="server" Text="修改" OnClick="btnEdit_Click" /></td></tr>
</table>
</form>
</body>
</html>
