<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_Brand_Add.aspx.cs" Inherits="MisaZo.Web.Admin._Brand_Add" ValidateRequest="false" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加品牌</title></head>
<body>
<form id="form1" runat="server">
<h3>添加品牌</h3>
<table>
  <tr><td>品牌名称：</td><td><asp:TextBox ID="txtName" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="*" Display="Dynamic" /></td></tr>
  <tr><td>品牌网址：</td><td><asp:TextBox ID="txtFirmSiteUrl" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtFirmSiteUrl" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtFirmSiteUrl" ErrorMessage="*" Display="Dynamic" ValidationExpression="http(s)?://.*" /></td></tr>
  <tr><td>排序值：</td><td><asp:TextBox ID="txtSortingValue" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>是否推荐：</td><td><asp:RadioButtonList ID="rblIsRecommended" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal"><asp:ListItem Value="1">推荐</asp:ListItem><asp:ListItem Value="0">不推荐</asp:ListItem></asp:RadioButtonList></td></tr>
  <tr><td>以标志图片显示：</td><td><input type="checkbox" id="cbxDisplayMode" runat="server" /></td></tr>
  <tr><td>品牌标志：</td><td><input type="file" id="fileLargePic" runat="server" /></td></tr>
  <tr><td>自动生成小图：</td><td><input type="checkbox" id="cbxAutoSnail" runat="server" /></td></tr>
  <tr><td>小图标志：</td><td><input type="file" id="fileSmallPic" runat="server" /></td></tr>
  <tr><td>品牌简介：</td><td><FCKeditorV2:FCKeditor ID="txtBriefintro" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>
