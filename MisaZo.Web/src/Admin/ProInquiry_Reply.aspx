<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProInquiry_Reply.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_ProInquiry_Reply" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>商品名称：<asp:Label ID="lblProId" runat="server" /></div>
<div>标题：<asp:Label ID="lblTitle" runat="server" /></div>
<div>咨询内容：<asp:Label ID="lblContent" runat="server" /></div>
<div>已审核：<asp:CheckBox ID="ckbIsChecked" runat="server" /></div>
<div>咨询时间：<asp:Label ID="lblAddingTime" runat="server" /></div>
<div>修改时间：<asp:Label ID="lblAlteringTime" runat="server" /></div>
<div>已屏蔽：<asp:CheckBox ID="ckbIsReplied" runat="server" /></div>
<div>屏蔽原因：<asp:TextBox ID="txtShieldReason" runat="server" /></div>
<div>回复状态：<asp:Label ID="lblIsReply" runat="server" /></div>
<div>回复内容：<asp:TextBox ID="txtReplyingContent" runat="server" /></div>
<div>回复人：<asp:TextBox ID="txtReplierName" runat="server" /></div>
<div><asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" /></div>
</form>
</body>
</html>
