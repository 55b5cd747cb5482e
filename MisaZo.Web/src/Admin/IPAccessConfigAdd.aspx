<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="IPAccessConfigAdd.aspx.cs" Inherits="MisaZo.Web.Admin._IPAccessConfig_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>IP访问设置</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>屏蔽IP</td><td><asp:TextBox ID="txtIpToShield" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtIpToShield" ErrorMessage="必填" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtIpToShield" ValidationExpression="\d{1,3}(\.\d{1,3}){3}" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>是否屏蔽</td><td><asp:CheckBox ID="chkIsShielded" runat="server" /></td></tr>
  <tr><td>开始时间</td><td><input type="text" id="txtShieldStartTime" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtShieldStartTime" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>结束时间</td><td><input type="text" id="txtShieldEndTime" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtShieldEndTime" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>屏蔽原因</td><td><asp:TextBox ID="txtShieldReason" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>