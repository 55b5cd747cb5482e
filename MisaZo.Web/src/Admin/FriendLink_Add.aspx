<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FriendLink_Add.aspx.cs" Inherits="MisaZo.Web.Admin._FriendLink_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<div>链接类型：<asp:RadioButtonList ID="rblLinkType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">文字链接</asp:ListItem><asp:ListItem Value="1">图片链接</asp:ListItem></asp:RadioButtonList></div>
<div>已审核：<asp:CheckBox ID="chkCheckStatus" runat="server" /></div>
<div>链接文字：<asp:TextBox ID="txtLinkText" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtLinkText" ErrorMessage="必填" Display="Dynamic" /></div>
<div>链接地址：<asp:TextBox ID="txtLinkUrl" runat="server" /></div>
<div><asp:RegularExpressionValidator ID="revLinkUrl" runat="server" ControlToValidate="txtLinkUrl" ValidationExpression="^https?://.+" ErrorMessage="请输入网址" Display="Dynamic" /></div>
<div>排序值：<asp:TextBox ID="txtSortingValue" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ValidationExpression="^\d+$" ErrorMessage="请输入数字" Display="Dynamic" /></div>
<div>链接图片：<input type="file" id="filePicPath" runat="server" /></div>
<div><asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" /></div>
</form>
</body>
</html>
