<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_PaymentMode_Add.aspx.cs" Inherits="MisaZo.Web.Admin._PaymentMode_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加支付方式</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<table>
  <tr><td>支付方式名称</td><td><asp:TextBox ID="txtPaymentModeName" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtPaymentModeName" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>帐号</td><td><asp:TextBox ID="txtAccountId" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtAccountId" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>收款人</td><td><asp:TextBox ID="txtPayee" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtPayee" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>开户银行</td><td><asp:TextBox ID="txtBankName" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtBankName" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>银行Logo</td><td><input type="file" id="fileLogo" runat="server" /> <input type="checkbox" id="cbxAutoSnail" runat="server" /></td></tr>
  <tr><td>小图</td><td><input type="file" id="fileSmallLogo" runat="server" /></td></tr>
  <tr><td>排序</td><td><asp:TextBox ID="txtSortingValue" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="必填" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>支付说明</td><td><asp:TextBox ID="txtPaymentModeDetails" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtPaymentModeDetails" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>后台备注</td><td><asp:TextBox ID="txtBackRemarks" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
  <tr><td>是否开启</td><td><asp:CheckBox ID="chkIsOpen" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>