<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_DataBase_Change.aspx.cs" Inherits="MisaZo.Web.Admin._ChangeDataBase" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>切换数据库</title>
<script type="text/javascript">
function hua(path) { document.getElementById("Value").value = path + "/"; document.getElementById("btnSee").click(); }
function Valueclick(path) { document.getElementById("txtAccPath").value = path; document.getElementById("FileText").style.display = "none"; }
function divdisplay() { document.getElementById("FileText").style.display = ""; }
</script>
</head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="Value" runat="server" />
<table>
  <tr><td>当前数据库：</td><td><asp:Label ID="lblDBType" runat="server" /></td></tr>
  <tr><td>数据库类型：</td><td><asp:RadioButtonList ID="rblDBType" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RadioButtonList1_SelectedIndexChanged">
    <asp:ListItem Value="Access" /><asp:ListItem Value="MySql" /><asp:ListItem Value="SqlServer" /></asp:RadioButtonList></td></tr>
  <tr id="Access" runat="server"><td>数据库文件：</td><td><asp:TextBox ID="txtAccPath" runat="server" /> <asp:Button ID="btnSee" runat="server" Text="浏览" OnClick="btnSee_Click" CausesValidation="false" /></td></tr>
  <tr id="sql" runat="server"><td>服务器地址：</td><td><asp:TextBox ID="txtServerAdd" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtServerAdd" ErrorMessage="请输入服务器地址" /></td></tr>
  <tr id="sql1" runat="server"><td>数据库名：</td><td><asp:TextBox ID="txtDataBase" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtDataBase" ErrorMessage="请输入数据库名" /></td></tr>
  <tr id="sql2" runat="server"><td>用户名：</td><td><asp:TextBox ID="txtDBUserName" runat="server" /></td></tr>
  <tr id="sql3" runat="server"><td>密码：</td><td><asp:TextBox ID="txtDBPwd" runat="server" TextMode="Password" /></td></tr>
  <tr id="RePwd" runat="server"><td>确认密码：</td><td><asp:TextBox ID="txtRePwd" runat="server" TextMode="Password" /><asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtRePwd" ControlToCompare="txtDBPwd" ErrorMessage="两次密码不一致" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnTest" runat="server" Text="测试连接" OnClick="btnTest_Click" /> <asp:Button ID="btnChange" runat="server" Text="切换数据库" OnClick="btnChange_Click" /></td></tr>
</table>
<div id="FileText" runat="server" style="display:none"></div>
</form>
</body>
</html>
