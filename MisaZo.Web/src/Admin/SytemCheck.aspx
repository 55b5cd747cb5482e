<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SytemCheck.aspx.cs" Inherits="MisaZo.Web.Admin._SystemAnalysis" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>系统信息</title></head>
<body>
<form id="form1" runat="server">
<h3>服务器信息</h3>
<table border="1" cellpadding="3" cellspacing="0">
  <tr><td>服务器域名</td><td><asp:Label ID="lblDomainName" runat="server" /></td></tr>
  <tr><td>服务器名称</td><td><asp:Label ID="lblHostName" runat="server" /></td></tr>
  <tr><td>服务器IP</td><td><asp:Label ID="lblServerIp" runat="server" /></td></tr>
  <tr><td>操作系统</td><td><asp:Label ID="lblOS" runat="server" /></td></tr>
  <tr><td>服务器端口</td><td><asp:Label ID="lblPortNum" runat="server" /></td></tr>
  <tr><td>CGI版本</td><td><asp:Label ID="lblCgiTerm" runat="server" /></td></tr>
  <tr><td>Web服务器版本</td><td><asp:Label ID="lblIISVer" runat="server" /></td></tr>
  <tr><td>服务器语言</td><td><asp:Label ID="lblProgramLanguage" runat="server" /></td></tr>
  <tr><td>Application数量</td><td><asp:Label ID="lblApplicationCount" runat="server" /></td></tr>
  <tr><td>.NET版本</td><td><asp:Label ID="lblNetVersion" runat="server" /></td></tr>
  <tr><td>Cache数量</td><td><asp:Label ID="lblCacheCount" runat="server" /></td></tr>
  <tr><td>Session数量</td><td><asp:Label ID="lblSessionCount" runat="server" /></td></tr>
  <tr><td>HTTP协议</td><td><asp:Label ID="lblProtocol" runat="server" /></td></tr>
  <tr><td>脚本超时时间</td><td><asp:Label ID="lblScriptTimeOut" runat="server" /></td></tr>
  <tr><td>服务器时间</td><td><asp:Label ID="lblServerTime" runat="server" /></td></tr>
  <tr><td>服务器时区</td><td><asp:Label ID="lblTimeArea" runat="server" /></td></tr>
  <tr><td>编译引擎</td><td><asp:Label ID="lblCompilationEnging" runat="server" /></td></tr>
  <tr><td>开机运行时长(小时)</td><td><asp:Label ID="lblRunTime" runat="server" /></td></tr>
  <tr><td>浏览器信息</td><td><asp:Label ID="lblUserAgent" runat="server" /></td></tr>
  <tr><td>JMail组件</td><td><asp:Label ID="lblJmail" runat="server" /></td></tr>
  <tr><td>WScript.Shell组件</td><td><asp:Label ID="lblWSShell" runat="server" /></td></tr>
  <tr><td>ADODB组件</td><td><asp:Label ID="lblAdodb" runat="server" /></td></tr>
  <tr><td>XMLHTTP组件</td><td><asp:Label ID="lblXmlHttp" runat="server" /></td></tr>
  <tr><td>站点物理路径</td><td><asp:Label ID="lblRootFolder" runat="server" /></td></tr>
  <tr><td>站点占用空间</td><td><asp:Label ID="lblFolderSize" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
