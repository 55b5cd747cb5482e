<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ImportorExportDB.aspx.cs" Inherits="MisaZo.Web.Admin._ImportorExportDB" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>导入导出数据库</title></head>
<body>
<form id="form1" runat="server">

</form>
</body>
</html>
