<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_FriendLink_Edit.aspx.cs" Inherits="MisaZo.Web.Admin._FriendLink_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<div><asp:CheckBox ID="chklinkType" runat="server" /></div>
<div><asp:TextBox ID="txtlinkText" runat="server" /></div>
<div><img id="imgOldPic" runat="server" alt="" /></div>
<div><asp:TextBox ID="txtlinkUrl" runat="server" /></div>
<div><asp:RegularExpressionValidator ID="revLinkUrl" runat="server" ControlToValidate="txtlinkUrl" ValidationExpression="^\d+$" ErrorMessage="请输入数字" Display="Dynamic" /></div>
<div><input type="file" id="filePicPath" runat="server" /></div>
<div><asp:CheckBox ID="chkLinkStatus" runat="server" /></div>
<div><asp:TextBox ID="txtSortingValue" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ValidationExpression="^\d+$" ErrorMessage="请输入数字" Display="Dynamic" /></div>
<div><asp:Label ID="lblAddingTime" runat="server" /></div>
<div><asp:Label ID="lblAlteringTime" runat="server" /></div>
<div><asp:Button ID="btnEdit" runat="server" Text="提交" OnClick="btnEdit_Click" /></div>
</form>
</body>
</html>
