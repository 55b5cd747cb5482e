<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_PicWaterMark.aspx.cs" Inherits="MisaZo.Web.Admin._PicWaterMark" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>图片水印</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<table>
  <tr><td>水印类型</td><td><asp:RadioButtonList ID="rblMarkType" runat="server"><asp:ListItem Value="True">图片水印</asp:ListItem><asp:ListItem Value="False" Selected="True">文字水印</asp:ListItem></asp:RadioButtonList></td></tr>
  <tr><td>水印文字</td><td><asp:TextBox ID="txtTextInfo" runat="server" /></td></tr>
  <tr><td>粗体</td><td><asp:CheckBox ID="chkIsBlod" runat="server" /></td></tr>
  <tr><td>水印图片</td><td><img id="imgPicPath" runat="server" alt="" /></td></tr>
  <tr><td>文字颜色</td><td><asp:DropDownList ID="ddlFontColor" runat="server"></asp:DropDownList></td></tr>
  <tr><td>字体</td><td><asp:DropDownList ID="ddlFontFamily" runat="server"><asp:ListItem>宋体</asp:ListItem><asp:ListItem>黑体</asp:ListItem><asp:ListItem>Arial</asp:ListItem><asp:ListItem>Times New Roman</asp:ListItem></asp:DropDownList></td></tr>
  <tr><td>字号</td><td><asp:DropDownList ID="ddlFontSize" runat="server"><asp:ListItem>12px</asp:ListItem><asp:ListItem>14px</asp:ListItem><asp:ListItem>16px</asp:ListItem><asp:ListItem>18px</asp:ListItem><asp:ListItem>24px</asp:ListItem><asp:ListItem>36px</asp:ListItem></asp:DropDownList></td></tr>
  <tr><td>阴影颜色</td><td><asp:DropDownList ID="ddlShadowColor" runat="server"></asp:DropDownList></td></tr>
  <tr><td>透明度</td><td><asp:TextBox ID="txtTransparency" runat="server" /> <asp:RegularExpressionValidator ID="revTransparency" runat="server" ControlToValidate="txtTransparency" ValidationExpression="\d{1,3}" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>水印位置</td><td><asp:RadioButtonList ID="rblShowLocation" runat="server"><asp:ListItem Value="topleft">左上</asp:ListItem><asp:ListItem Value="topright">右上</asp:ListItem><asp:ListItem Value="center">居中</asp:ListItem><asp:ListItem Value="bottomleft">左下</asp:ListItem><asp:ListItem Value="bottomright" Selected="True">右下</asp:ListItem></asp:RadioButtonList></td></tr>
  <tr><td>水印图片</td><td><input type="file" id="filePicPath" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnEdit" runat="server" Text="保存" OnClick="btnEdit_Click" /></td></tr>
</table>
</form>
</body>
</html>