<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_FileTemplate.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_FileTemplate" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>当前模板文件</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td></td><td><input type="hidden" id="hidSelectAll" runat="server" /></td></tr>
  <tr><td>当前模板</td><td><asp:RadioButton ID="rbCurrentTempName" runat="server" Checked="true" /></td></tr>
  <tr><td></td><td><asp:GridView ID="griCssFileList" runat="server" AutoGenerateColumns="false"><Columns>
<asp:BoundField DataField="FileName" HeaderText="文件名" />
<asp:BoundField DataField="FileLength" HeaderText="大小" />
<asp:BoundField DataField="AlteringTime" HeaderText="修改时间" />
<asp:HyperLinkField Text="编辑" DataNavigateUrlFields="FilePath" DataNavigateUrlFormatString="MisaZo_FileTemplate_Edit.aspx?AutoId={0}" />
</Columns></asp:GridView></td></tr>
  <tr><td></td><td><asp:HyperLink ID="btnFirst" runat="server" Text="首页" /></td></tr>
  <tr><td></td><td><asp:HyperLink ID="btnPrior" runat="server" Text="上一页" /></td></tr>
  <tr><td></td><td><asp:HyperLink ID="btnNext" runat="server" Text="下一页" /></td></tr>
  <tr><td></td><td><asp:HyperLink ID="btnLast" runat="server" Text="尾页" /></td></tr>
  <tr><td>页次</td><td><asp:Label ID="LblCurrent" runat="server" /></td></tr>
</table>
</form>
</body>
</html>