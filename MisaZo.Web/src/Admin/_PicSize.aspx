<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_PicSize.aspx.cs" Inherits="MisaZo.Web.Admin._PicSize" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>图片尺寸</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>缩略图宽</td><td><asp:TextBox ID="txtThumbnailWidth" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtThumbnailWidth" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>缩略图高</td><td><asp:TextBox ID="txtThumbnailHeight" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator9" runat="server" ControlToValidate="txtThumbnailHeight" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>商品侧视图宽</td><td><asp:TextBox ID="txtProSideViewWidth" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtProSideViewWidth" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>商品侧视图高</td><td><asp:TextBox ID="txtProSideViewHeight" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator10" runat="server" ControlToValidate="txtProSideViewHeight" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>商品大图宽</td><td><asp:TextBox ID="txtProBigPicWidth" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtProBigPicWidth" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>商品大图高</td><td><asp:TextBox ID="txtProBigPicHeight" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator11" runat="server" ControlToValidate="txtProBigPicHeight" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>商品小图宽</td><td><asp:TextBox ID="txtProSmallPicWidth" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtProSmallPicWidth" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>商品小图高</td><td><asp:TextBox ID="txtProSmallPicHeight" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator12" runat="server" ControlToValidate="txtProSmallPicHeight" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>品牌图宽</td><td><asp:TextBox ID="txtBrandPicWidth" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtBrandPicWidth" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>品牌图高</td><td><asp:TextBox ID="txtBrandPicHeight" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator13" runat="server" ControlToValidate="txtBrandPicHeight" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>友情链接图宽</td><td><asp:TextBox ID="txtFLPicWidth" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtFLPicWidth" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>友情链接图高</td><td><asp:TextBox ID="txtFLPicHeight" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator14" runat="server" ControlToValidate="txtFLPicHeight" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>Logo宽</td><td><asp:TextBox ID="txtLogoWidth" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator7" runat="server" ControlToValidate="txtLogoWidth" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>Logo高</td><td><asp:TextBox ID="txtLogoHeight" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator15" runat="server" ControlToValidate="txtLogoHeight" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>配送图标宽</td><td><asp:TextBox ID="txtDeliveryPicWidth" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator8" runat="server" ControlToValidate="txtDeliveryPicWidth" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>配送图标高</td><td><asp:TextBox ID="txtDeliveryPicHeight" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator16" runat="server" ControlToValidate="txtDeliveryPicHeight" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>自适应</td><td><asp:CheckBox ID="chkAutoAdaptation" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnEdit" runat="server" Text="保存" OnClick="btnEdit_Click" /></td></tr>
</table>
</form>
</body>
</html>