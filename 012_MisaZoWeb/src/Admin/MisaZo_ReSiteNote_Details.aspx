<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_ReSiteNote_Details.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_ReSiteNote_Details" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div><asp:Label ID="lblMemberId" runat="server" /></div>
<div><asp:Label ID="lblAddingTime" runat="server" /></div>
<div><asp:TextBox ID="txtReTitle" runat="server" /></div>
<div><asp:TextBox ID="txtReContent" runat="server" /></div>
</form>
</body>
</html>
