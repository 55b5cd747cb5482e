<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HistoryMessage_Edit.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_HistoryMessage_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>留言内容：<textarea id="txtContent" runat="server"></textarea></div>
<div><asp:Button ID="btnEdit" runat="server" Text="提交" OnClick="btnEdit_Click" /></div>
</form>
</body>
</html>
