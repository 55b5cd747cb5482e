<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_SaleTargetAnalyse.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_SaleTargetAnalyse" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>销售目标分析</title></head>
<body>
<form id="form1" runat="server">

</form>
</body>
</html>
