<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MemberHistoryMessage_List.aspx.cs" Inherits="MisaZo.Web._MemberHistoryMessage_List" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
