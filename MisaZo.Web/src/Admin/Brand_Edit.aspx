<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Brand_Edit.aspx.cs" Inherits="MisaZo.Web.Admin._Brand_Edit" ValidateRequest="false" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改品牌</title><script type="text/javascript" src="js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<h3>修改品牌</h3>
<table>
  <tr><td>编号：</td><td><asp:Label ID="lblAutoId" runat="server" /></td></tr>
  <tr><td>品牌名称：</td><td><asp:TextBox ID="txtName" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="*" Display="Dynamic" /></td></tr>
  <tr><td>品牌网址：</td><td><asp:TextBox ID="txtFirmSiteUrl" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtFirmSiteUrl" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtFirmSiteUrl" ErrorMessage="*" Display="Dynamic" ValidationExpression="http(s)?://.*" /></td></tr>
  <tr><td>排序值：</td><td><asp:TextBox ID="txtSortingValue" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>推荐品牌：</td><td><asp:CheckBox ID="cbxIsRecommend" runat="server" /></td></tr>
  <tr><td>以标志图片显示：</td><td><input type="checkbox" id="cbxDisplayMode" runat="server" onclick="$('parent').style.display=$('smallpicrow').style.display=this.checked?'':'none'" /></td></tr>
  <tr id="parent"><td>品牌标志：</td><td><input type="file" id="fileBrandPic" runat="server" /></td></tr>
  <tr><td>自动生成小图：</td><td><input type="checkbox" id="cbxAutoSnail" runat="server" /></td></tr>
  <tr id="smallpicrow"><td>小图标志：</td><td><input type="file" id="fileSmallBrandPic" runat="server" /></td></tr>
  <tr><td>当前标志：</td><td><img id="imgOld" runat="server" alt="" /></td></tr>
  <tr><td>品牌简介：</td><td><FCKeditorV2:FCKeditor ID="txtBriefintro" runat="server" /></td></tr>
  <tr><td>添加时间：</td><td><asp:Label ID="lblAddingTime" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnEdit" runat="server" Text="修改" OnClick="btnEdit_Click" /></td></tr>
</table>
</form>
</body>
</html>
