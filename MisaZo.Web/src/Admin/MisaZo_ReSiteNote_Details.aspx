<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_ReSiteNote_Details.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_ReSiteNote_Details" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>收信会员：<asp:Label ID="lblMemberId" runat="server" /></div>
<div>发送时间：<asp:Label ID="lblAddingTime" runat="server" /></div>
<div>标题：<asp:TextBox ID="txtReTitle" runat="server" /></div>
<div>内容：<asp:TextBox ID="txtReContent" runat="server" /></div>
</form>
</body>
</html>
