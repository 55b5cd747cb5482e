<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ThirdPartPayMode_Edit.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_ThirdPartPayMode_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改第三方支付</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<table>
  <tr><td>编号</td><td><asp:Label ID="lblAutoId" runat="server" /></td></tr>
  <tr><td>支付方式</td><td><asp:TextBox ID="txtPayModeName" runat="server" ReadOnly="true" /> <asp:RequiredFieldValidator ID="rfvPayModeName" runat="server" ControlToValidate="txtPayModeName" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>Logo</td><td><input type="file" id="fileLogo" runat="server" /> <input type="checkbox" id="cbxAutoSnail" runat="server" /></td></tr>
  <tr><td>小图</td><td><input type="file" id="fileSmallLogo" runat="server" /></td></tr>
  <tr><td>是否开启</td><td><asp:CheckBox ID="chkIsOpen" runat="server" /></td></tr>
  <tr><td>合作者身份|密钥|帐号</td><td><asp:TextBox ID="txtRelatingInfo" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtRelatingInfo" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>当前图片</td><td><img id="imgOriPic" runat="server" alt="" /></td></tr>
  <tr><td>后台备注</td><td><asp:TextBox ID="txtBackRemarks" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnEdit" runat="server" Text="保存" OnClick="btnEdit_Click" /></td></tr>
</table>
</form>
</body>
</html>