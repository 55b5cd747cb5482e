<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="promotionmessage_edit.aspx.cs" Inherits="MisaZo.Web.Admin._PromotionMessage_Edit" ValidateRequest="false" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改促销信息</title></head>
<body>
<form id="form1" runat="server">
<h3>修改促销信息</h3>
<table>
  <tr><td>编号：</td><td><asp:Label ID="lblAutoId" runat="server" /></td></tr>
  <tr><td>标题：</td><td><asp:TextBox ID="txtTitle" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTitle" ErrorMessage="*" Display="Dynamic" /></td></tr>
  <tr><td>内容：</td><td><FCKeditorV2:FCKeditor ID="txtContent" runat="server" /></td></tr>
  <tr><td>发布：</td><td><asp:CheckBox ID="chkIsPublished" runat="server" /></td></tr>
  <tr><td>排序值：</td><td><asp:TextBox ID="txtSortingValue" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>备注：</td><td><asp:TextBox ID="txtRemarks" runat="server" /></td></tr>
  <tr><td>添加时间：</td><td><asp:Label ID="lblAddingTime" runat="server" /></td></tr>
  <tr><td>修改时间：</td><td><asp:Label ID="lblAlteringTime" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnEdit" runat="server" Text="修改" OnClick="btnEdit_Click" /></td></tr>
</table>
</form>
</body>
</html>
