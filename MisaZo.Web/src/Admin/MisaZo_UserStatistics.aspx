<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_UserStatistics.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_UserStatistics" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>会员统计</title></head>
<body>
<form id="form1" runat="server">

</form>
</body>
</html>
