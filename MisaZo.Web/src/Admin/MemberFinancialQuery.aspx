<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MemberFinancialQuery.aspx.cs" Inherits="MisaZo.Web.Admin._MemberFinancialQuery" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>会员财务查询</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
