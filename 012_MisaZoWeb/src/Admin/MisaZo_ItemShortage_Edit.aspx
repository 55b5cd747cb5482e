<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_ItemShortage_Edit.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_ItemShortage_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>MemberId：<asp:TextBox ID="txtMemberId" runat="server" /></div>
<div>ProInNeedName：<asp:TextBox ID="txtProInNeedName" runat="server" /></div>
<div>NeedNum：<asp:TextBox ID="txtNeedNum" runat="server" /></div>
<div>AddingTime：<asp:Label ID="lblAddingTime" runat="server" /></div>
<div>Remarks：<asp:TextBox ID="txtRemarks" runat="server" /></div>
<div>ReplyContent：<asp:TextBox ID="txtReplyContent" runat="server" /></div>
<div><asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" /></div>
</form>
</body>
</html>
