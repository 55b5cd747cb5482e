<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProComment_Content.aspx.cs" Inherits="MisaZo.Web.Admin._ProComment_Content" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>ProId：<asp:Label ID="lblProId" runat="server" /></div>
<div>Title：<asp:Label ID="lblTitle" runat="server" /></div>
<div>Content：<asp:Label ID="lblContent" runat="server" /></div>
<div>IsChecked：<asp:CheckBox ID="ckbIsChecked" runat="server" /></div>
<div>AddingTime：<asp:Label ID="lblAddingTime" runat="server" /></div>
<div>AlteringTime：<asp:Label ID="lblAlteringTime" runat="server" /></div>
<div>IsShielded：<asp:CheckBox ID="ckbIsReplied" runat="server" /></div>
<div>ShieldReason：<asp:TextBox ID="txtShieldReason" runat="server" /></div>
<div>IsReply：<asp:Label ID="lblIsReply" runat="server" /></div>
<div>ReplyingContent：<asp:TextBox ID="txtReplyingContent" runat="server" /></div>
<div>ReplierName：<asp:TextBox ID="txtReplierName" runat="server" /></div>
<div><asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" /></div>
</form>
</body>
</html>
