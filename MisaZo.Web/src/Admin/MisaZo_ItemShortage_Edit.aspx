<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_ItemShortage_Edit.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_ItemShortage_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>会员帐号：<asp:TextBox ID="txtMemberId" runat="server" /></div>
<div>商品名称：<asp:TextBox ID="txtProInNeedName" runat="server" /></div>
<div>需求数量：<asp:TextBox ID="txtNeedNum" runat="server" /></div>
<div>登记时间：<asp:Label ID="lblAddingTime" runat="server" /></div>
<div>备注：<asp:TextBox ID="txtRemarks" runat="server" /></div>
<div>回复内容：<asp:TextBox ID="txtReplyContent" runat="server" /></div>
<div><asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" /></div>
</form>
</body>
</html>
