<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_ItemShortage_Edit.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_ItemShortage_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div><asp:TextBox ID="txtMemberId" runat="server" /></div>
<div><asp:TextBox ID="txtProInNeedName" runat="server" /></div>
<div><asp:TextBox ID="txtNeedNum" runat="server" /></div>
<div><asp:Label ID="lblAddingTime" runat="server" /></div>
<div><asp:TextBox ID="txtRemarks" runat="server" /></div>
<div><asp:TextBox ID="txtReplyContent" runat="server" /></div>
<div><asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" /></div>
</form>
</body>
</html>
