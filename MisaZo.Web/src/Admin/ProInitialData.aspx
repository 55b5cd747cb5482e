<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProInitialData.aspx.cs" Inherits="MisaZo.Web.Admin._ProInitialData" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>商品初始数据</title></head>
<body>
<form id="form1" runat="server">
<h3>商品初始数据</h3>
<table>
  <tr><td>买家数量</td><td><asp:TextBox ID="txtBuyNumber" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtBuyNumber" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtBuyNumber" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>显示买家数量</td><td><asp:CheckBox ID="chkShowBuyNumber" runat="server" /></td></tr>
  <tr><td>点击数量</td><td><asp:TextBox ID="txtClickNumber" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtClickNumber" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtClickNumber" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>显示点击数量</td><td><asp:CheckBox ID="chkShowClickNumber" runat="server" /></td></tr>
  <tr><td>赠送积分</td><td><asp:TextBox ID="txtDonatePoint" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtDonatePoint" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtDonatePoint" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>是否赠送积分</td><td><asp:CheckBox ID="chkIsDonatePoint" runat="server" /></td></tr>
  <tr><td>扣除积分</td><td><asp:TextBox ID="txtDeductPoint" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtDeductPoint" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtDeductPoint" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>是否扣除积分</td><td><asp:CheckBox ID="chkIsDeductPoint" runat="server" /></td></tr>
  <tr><td>库存预警数</td><td><asp:TextBox ID="txtStockAlertNum" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtStockAlertNum" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtStockAlertNum" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>价格含税</td><td><asp:CheckBox ID="chkPricesCalculationType" runat="server" /></td></tr>
  <tr><td>市场价</td><td><asp:TextBox ID="txtMarketPrice" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtMarketPrice" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtMarketPrice" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>显示本店价</td><td><asp:CheckBox ID="chkShowSelfPrice" runat="server" /></td></tr>
  <tr><td>显示市场价</td><td><asp:CheckBox ID="chkShowMarketPrice" runat="server" /></td></tr>
  <tr><td>显示库存</td><td><asp:CheckBox ID="chkShowProAmount" runat="server" /></td></tr>
  <tr><td>显示重量</td><td><asp:CheckBox ID="chkShowProWeight" runat="server" /></td></tr>
  <tr><td>显示积分</td><td><asp:CheckBox ID="chkShowProPoint" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnEdit" runat="server" Text="修改" OnClick="btnEdit_Click" /></td></tr>
</table>
</form>
</body>
</html>
