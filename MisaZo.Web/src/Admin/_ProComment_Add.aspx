<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_ProComment_Add.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_ProComment_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>会员帐号：<input type="text" id="txtMemberId" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtMemberId" ErrorMessage="必填" Display="Dynamic" /></div>
<div>商品编号：<select id="ddlProId" runat="server"></select></div>
<div>邮箱：<asp:TextBox ID="txtEmail" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtEmail" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="^\S+@\S+$" ErrorMessage="请输入邮箱" Display="Dynamic" /></div>
<div>标题：<asp:TextBox ID="txtTitle" runat="server" /></div>
<div>评论内容：<asp:TextBox ID="txtContent" runat="server" /></div>
<div>IP地址：<input type="text" id="txtIp" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtIp" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtIp" ValidationExpression="^[\d.]+$" ErrorMessage="请输入IP" Display="Dynamic" /></div>
<div>已审核：<asp:CheckBox ID="chkIsChecked" runat="server" /></div>
<div>评论时间：<input type="text" id="txtAddingTime" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtAddingTime" ErrorMessage="必填" Display="Dynamic" /></div>
<div>修改时间：<input type="text" id="txtAlteringTime" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtAlteringTime" ErrorMessage="必填" Display="Dynamic" /></div>
<div>已屏蔽：<asp:CheckBox ID="chkIsShielded" runat="server" /></div>
<div>屏蔽原因：<asp:TextBox ID="txtShieldReason" runat="server" /></div>
<div>已回复：<asp:CheckBox ID="chkIsReplied" runat="server" /></div>
<div>回复内容：<asp:TextBox ID="txtReplyingContent" runat="server" /></div>
<div>回复时间：<input type="text" id="txtReplyingTime" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtReplyingTime" ErrorMessage="必填" Display="Dynamic" /></div>
<div>回复人：<select id="ddlReplier" runat="server"></select></div>
<div>语言：<asp:RadioButtonList ID="rblLanguages" runat="server" RepeatDirection="Horizontal" /></div>
<div><asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" /></div>
</form>
</body>
</html>
