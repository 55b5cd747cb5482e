<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_FriendLink_Edit.aspx.cs" Inherits="MisaZo.Web.Admin._FriendLink_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<div>linkType：<asp:CheckBox ID="chklinkType" runat="server" /></div>
<div>linkText：<asp:TextBox ID="txtlinkText" runat="server" /></div>
<div>OldPic：<img id="imgOldPic" runat="server" alt="" /></div>
<div>linkUrl：<asp:TextBox ID="txtlinkUrl" runat="server" /></div>
<div><asp:RegularExpressionValidator ID="revLinkUrl" runat="server" ControlToValidate="txtlinkUrl" ValidationExpression="^https?://.+" ErrorMessage="请输入网址" Display="Dynamic" /></div>
<div>PicPath：<input type="file" id="filePicPath" runat="server" /></div>
<div>LinkStatus：<asp:CheckBox ID="chkLinkStatus" runat="server" /></div>
<div>SortingValue：<asp:TextBox ID="txtSortingValue" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ValidationExpression="^\d+$" ErrorMessage="请输入数字" Display="Dynamic" /></div>
<div>AddingTime：<asp:Label ID="lblAddingTime" runat="server" /></div>
<div>AlteringTime：<asp:Label ID="lblAlteringTime" runat="server" /></div>
<div><asp:Button ID="btnEdit" runat="server" Text="提交" OnClick="btnEdit_Click" /></div>
</form>
</body>
</html>
