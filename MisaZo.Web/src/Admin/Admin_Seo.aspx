<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Admin_Seo.aspx.cs" Inherits="MisaZo.Web.Admin._Seo" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>SEO设置</title></head>
<body>
<form id="form1" runat="server">
<p>网站标题、关键字与描述在 <a href="_Config.aspx">网站配置</a> 中设置。</p><table>
</table>
</form>
</body>
</html>