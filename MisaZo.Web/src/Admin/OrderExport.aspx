<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OrderExport.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_OrderExport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>订单导出</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
