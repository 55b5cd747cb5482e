<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Message_Replay.aspx.cs" Inherits="MisaZo.Web.Admin._Message_Replay" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>留言标题：<asp:TextBox ID="txtTitle" runat="server" /></div>
<div>留言内容：<asp:TextBox ID="txtContent" runat="server" /></div>
<div>回复内容：<FCKeditorV2:FCKeditor ID="txtReplayText" runat="server" /></div>
<div>屏蔽此回复：<asp:CheckBox ID="ckbIsShielded" runat="server" /></div>
<div><asp:Button ID="btnReplay" runat="server" Text="提交" OnClick="btnReplay_Click" /></div>
</form>
</body>
</html>
