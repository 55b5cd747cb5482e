<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_ResumptionDataBase.aspx.cs" Inherits="MisaZo.Web.Admin._ResumptionDataBase" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>恢复数据库</title>
<script type="text/javascript">
function huaa(path) { document.getElementById("Value").value = path + "/"; document.getElementById("btnSee").click(); }
function Valueclick(path) { document.getElementById("txtAccPath").value = path; document.getElementById("FileText").style.display = "none"; }
function divdisplay() { document.getElementById("FileText").style.display = ""; }
</script>
</head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="Value" runat="server" />
<p>当前数据库类型：<asp:Label ID="lblDBType" runat="server" /></p>
<p>备份文件：<asp:TextBox ID="txtAccPath" runat="server" Columns="50" /> <asp:Button ID="btnSee" runat="server" Text="浏览" OnClick="btnSee_Click" />
 <asp:Button ID="btnBack" runat="server" Text="开始恢复" OnClick="btnBack_Click" /></p>
<div id="FileText" runat="server" style="display:none"></div>
</form>
</body>
</html>
