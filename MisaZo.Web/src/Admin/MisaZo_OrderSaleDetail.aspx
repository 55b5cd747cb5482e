<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_OrderSaleDetail.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_OrderSaleDetail" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>销售单详细</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="griOrderSaleDetail" runat="server" />
</form>
</body>
</html>
