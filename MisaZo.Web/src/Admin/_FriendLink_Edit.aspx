<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_FriendLink_Edit.aspx.cs" Inherits="MisaZo.Web.Admin._FriendLink_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<div>图片链接：<asp:CheckBox ID="chklinkType" runat="server" /></div>
<div>链接文字：<asp:TextBox ID="txtlinkText" runat="server" /></div>
<div>当前图片：<img id="imgOldPic" runat="server" alt="" /></div>
<div>链接地址：<asp:TextBox ID="txtlinkUrl" runat="server" /></div>
<div><asp:RegularExpressionValidator ID="revLinkUrl" runat="server" ControlToValidate="txtlinkUrl" ValidationExpression="^https?://.+" ErrorMessage="请输入网址" Display="Dynamic" /></div>
<div>更换图片：<input type="file" id="filePicPath" runat="server" /></div>
<div>已审核：<asp:CheckBox ID="chkLinkStatus" runat="server" /></div>
<div>排序值：<asp:TextBox ID="txtSortingValue" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ValidationExpression="^\d+$" ErrorMessage="请输入数字" Display="Dynamic" /></div>
<div>添加时间：<asp:Label ID="lblAddingTime" runat="server" /></div>
<div>修改时间：<asp:Label ID="lblAlteringTime" runat="server" /></div>
<div><asp:Button ID="btnEdit" runat="server" Text="提交" OnClick="btnEdit_Click" /></div>
</form>
</body>
</html>
