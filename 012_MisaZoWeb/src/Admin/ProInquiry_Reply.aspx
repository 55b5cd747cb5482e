<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProInquiry_Reply.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_ProInquiry_Reply" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div><asp:Label ID="lblProId" runat="server" /></div>
<div><asp:Label ID="lblTitle" runat="server" /></div>
<div><asp:Label ID="lblContent" runat="server" /></div>
<div><asp:CheckBox ID="ckbIsChecked" runat="server" /></div>
<div><asp:Label ID="lblAddingTime" runat="server" /></div>
<div><asp:Label ID="lblAlteringTime" runat="server" /></div>
<div><asp:CheckBox ID="ckbIsReplied" runat="server" /></div>
<div><asp:TextBox ID="txtShieldReason" runat="server" /></div>
<div><asp:Label ID="lblIsReply" runat="server" /></div>
<div><asp:TextBox ID="txtReplyingContent" runat="server" /></div>
<div><asp:TextBox ID="txtReplierName" runat="server" /></div>
<div><asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" /></div>
</form>
</body>
</html>
