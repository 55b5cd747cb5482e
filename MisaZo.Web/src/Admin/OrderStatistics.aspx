<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OrderStatistics.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_OrderStatistics" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>订单统计</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="griOrderStatistics" runat="server" />
</form>
</body>
</html>
