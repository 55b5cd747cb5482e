<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Coupon_Add.aspx.cs" Inherits="MisaZo.Web.Admin._Coupon_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>生成优惠券</title></head>
<body>
<form id="form1" runat="server">
<h3>生成优惠券</h3>
<table>
  <tr><td>编号前缀：</td><td><asp:TextBox ID="txtCouponPrefix" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtCouponPrefix" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtCouponPrefix" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>生成数量：</td><td><asp:TextBox ID="txtSum" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtSum" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtSum" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>面值：</td><td><asp:TextBox ID="txtFaceValue" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtFaceValue" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtFaceValue" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>启用日期：</td><td><input type="text" id="txtStartTime" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtStartTime" ErrorMessage="*" Display="Dynamic" /></td></tr>
  <tr><td>结束日期：</td><td><input type="text" id="txtEndTime" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtEndTime" ErrorMessage="*" Display="Dynamic" /></td></tr>
  <tr><td>备注：</td><td><asp:TextBox ID="txtRemarks" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>
