<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Activity_Edit.aspx.cs" Inherits="MisaZo.Web.Admin._Activity_Edit" ValidateRequest="false" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改促销活动</title></head>
<body>
<form id="form1" runat="server">
<h3>修改促销活动</h3>
<table>
  <tr><td>编号：</td><td><asp:Label ID="lblAutoId" runat="server" /></td></tr>
  <tr><td>活动标题：</td><td><asp:TextBox ID="txtTitle" runat="server" /> <asp:RequiredFieldValidator ID="rfvTitle" runat="server" ControlToValidate="txtTitle" ErrorMessage="*" Display="Dynamic" /></td></tr>
  <tr><td>起始日期：</td><td><input type="text" id="txtStartTime" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtStartTime" ErrorMessage="*" Display="Dynamic" /></td></tr>
  <tr><td>终止日期：</td><td><input type="text" id="txtEndTime" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtEndTime" ErrorMessage="*" Display="Dynamic" /></td></tr>
  <tr><td>最低消费额度：</td><td><asp:TextBox ID="txtBottomConsumeCost" runat="server" /> <asp:RequiredFieldValidator ID="rfvConsumeNum" runat="server" ControlToValidate="txtBottomConsumeCost" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtBottomConsumeCost" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>活动内容：</td><td><FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" /></td></tr>
  <tr><td>备注：</td><td><asp:TextBox ID="txtRemarks" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnEdit" runat="server" Text="修改" OnClick="btnEdit_Click" /></td></tr>
</table>
</form>
</body>
</html>
