<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Message_Add.aspx.cs" Inherits="MisaZo.Web.Admin._Message_Add" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>标题：<asp:TextBox ID="txtReplayTitle" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtReplayTitle" ErrorMessage="必填" Display="Dynamic" /></div>
<div>内容：<FCKeditorV2:FCKeditor ID="txtReplayContent" runat="server" /></div>
<div>会员帐号：<asp:TextBox ID="txtMemberId" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtMemberId" ErrorMessage="必填" Display="Dynamic" /></div>
<div>已审核：<asp:CheckBox ID="ckbIsChecked" runat="server" /></div>
<div>已回复：<asp:CheckBox ID="ckbIsReplyed" runat="server" /></div>
<div>已屏蔽：<asp:CheckBox ID="ckbIsShielded" runat="server" /></div>
<div>匿名：<input type="checkbox" id="ckbIsAnonymous" runat="server" /></div>
<div><asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" /></div>
</form>
</body>
</html>
