<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ThirdPartPayMode_Add.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_ThirdPartPayMode_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加第三方支付</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<table>
  <tr><td>支付方式</td><td><asp:DropDownList ID="ddlPayModeName" runat="server"><asp:ListItem>支付宝</asp:ListItem><asp:ListItem>财富通</asp:ListItem></asp:DropDownList></td></tr>
  <tr><td>Logo</td><td><input type="file" id="fileLogo" runat="server" /> <input type="checkbox" id="cbxAutoSnail" runat="server" /></td></tr>
  <tr><td>小图</td><td><input type="file" id="fileSmallLogo" runat="server" /></td></tr>
  <tr><td>是否开启</td><td><asp:CheckBox ID="chkIsOpen" runat="server" /></td></tr>
  <tr><td>合作者身份|密钥|帐号</td><td><asp:TextBox ID="txtRelatingInfo" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtRelatingInfo" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>后台备注</td><td><asp:TextBox ID="txtBackRemarks" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>