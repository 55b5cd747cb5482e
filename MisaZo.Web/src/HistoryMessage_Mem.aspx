<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HistoryMessage_Mem.aspx.cs" Inherits="MisaZo.Web.HistoryMessage_Mem" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
