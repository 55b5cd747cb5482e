<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_FinancialStatistics.aspx.cs" Inherits="MisaZo.Web.Admin._FinancialStatistics" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>财务统计表</title></head>
<body>
<form id="form1" runat="server">

</form>
</body>
</html>
