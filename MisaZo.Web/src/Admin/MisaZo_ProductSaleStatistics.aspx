<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_ProductSaleStatistics.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_ProductSaleStatistics" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>产品销售统计</title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidSelectAll" runat="server" />
<asp:GridView ID="griProductSaleStatistics" runat="server" />
<p>每页 <asp:TextBox ID="txtPageSize" runat="server" Columns="3" /> <asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" /> <asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" /> <asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" /> <asp:LinkButton ID="lbtnLast" runat="server" Text="末页" /> 转到 <asp:TextBox ID="txtGoPage" runat="server" Columns="3" /> 页</p>
</form>
</body>
</html>
