<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_ReSiteNote_Details.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_ReSiteNote_Details" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>MemberId：<asp:Label ID="lblMemberId" runat="server" /></div>
<div>AddingTime：<asp:Label ID="lblAddingTime" runat="server" /></div>
<div>ReTitle：<asp:TextBox ID="txtReTitle" runat="server" /></div>
<div>ReContent：<asp:TextBox ID="txtReContent" runat="server" /></div>
</form>
</body>
</html>
