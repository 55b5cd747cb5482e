<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebForm1.cs" Inherits="MisaZo.Web.Admin.WebForm1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>查询</title></head>
<body>
<form id="form1" runat="server">
内容：<input type="text" id="txtContent" runat="server" />
开始时间：<input type="text" id="txtStartTime" runat="server" />
结束时间：<input type="text" id="txtEndTime" runat="server" />
最低消费金额：<input type="text" id="txtBottomConsumeCost" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="查询" />
</form>
</body>
</html>
