<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Order_Add.aspx.cs" Inherits="MisaZo.Web.Admin._Order_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加订单</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
