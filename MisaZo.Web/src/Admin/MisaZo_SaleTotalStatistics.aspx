<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_SaleTotalStatistics.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_SaleTotalStatistics" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>销售总额统计</title></head>
<body>
<form id="form1" runat="server">

</form>
</body>
</html>
