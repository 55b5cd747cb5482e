<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_SmsTemplate.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_SmsTemplate" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>短信模板</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
