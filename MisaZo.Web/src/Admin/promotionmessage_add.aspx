<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="promotionmessage_add.aspx.cs" Inherits="MisaZo.Web.Admin._PromotionMessage_Add" ValidateRequest="false" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加促销信息</title></head>
<body>
<form id="form1" runat="server">
<h3>添加促销信息</h3>
<table>
  <tr><td>标题：</td><td><asp:TextBox ID="txtTitle" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTitle" ErrorMessage="*" Display="Dynamic" /></td></tr>
  <tr><td>内容：</td><td><FCKeditorV2:FCKeditor ID="txtContent" runat="server" /></td></tr>
  <tr><td>发布：</td><td><asp:CheckBox ID="chkIsPublished" runat="server" /></td></tr>
  <tr><td>排序值：</td><td><asp:TextBox ID="txtSortingValue" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>备注：</td><td><asp:TextBox ID="txtRemarks" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>
