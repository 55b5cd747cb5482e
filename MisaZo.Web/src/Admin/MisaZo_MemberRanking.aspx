<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_MemberRanking.cs" Inherits="MisaZo.Web.Admin.MisaZo_MemberRanking" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>会员排行</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="griMemberRanking" runat="server" />
</form>
</body>
</html>
