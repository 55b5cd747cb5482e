<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Activity.aspx.cs" Inherits="MisaZo.Web.Admin._Activity" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>促销活动</title></head>
<body>
<form id="form1" runat="server">
<h3>促销活动</h3>
<table>
  <tr><td>txtTitle</td><td><input type="text" id="txtTitle" runat="server" /></td></tr>
  <tr><td>txtStartTime</td><td><input type="text" id="txtStartTime" runat="server" /></td></tr>
  <tr><td>txtEndTime</td><td><input type="text" id="txtEndTime" runat="server" /></td></tr>
  <tr><td>txtBottomConsumeCost</td><td><input type="text" id="txtBottomConsumeCost" runat="server" /></td></tr>
  <tr><td>Button1</td><td><asp:Button ID="Button1" runat="server" Text="查询" OnClick="btnSearch_Click" /></td></tr>
  <tr><td>lbDelAll</td><td><asp:LinkButton ID="lbDelAll" runat="server" Text="删除所选" OnClientClick="return selAll();" OnClick="lbDelAll_Click" /></td></tr>
  <tr><td>hidSelectAll</td><td><input type="hidden" id="hidSelectAll" runat="server" /></td></tr>
  <tr><td>griActivity</td><td><asp:GridView ID="griActivity" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound"><Columns><asp:TemplateField><ItemTemplate><input type="checkbox" name="chkId" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField><asp:BoundField DataField="Title" HeaderText="Title" /><asp:BoundField DataField="StartTime" HeaderText="StartTime" /><asp:BoundField DataField="EndTime" HeaderText="EndTime" /><asp:BoundField DataField="BottomConsumeCost" HeaderText="BottomConsumeCost" /><asp:HyperLinkField Text="编辑" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="Activity_Edit.aspx?AutoId={0}" /></Columns></asp:GridView></td></tr>
  <tr><td>lbtnFirst</td><td><asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" /></td></tr>
  <tr><td>lbtnPrev</td><td><asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" /></td></tr>
  <tr><td>lbtnNext</td><td><asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" /></td></tr>
  <tr><td>lbtnLast</td><td><asp:LinkButton ID="lbtnLast" runat="server" Text="尾页" OnClick="lbtnLast_Click" /></td></tr>
  <tr><td>txtGoPage</td><td><asp:TextBox ID="txtGoPage" runat="server" OnTextChanged="txtGoPage_TextChanged" AutoPostBack="true" /></td></tr>
</table>
<p><a href="activity_add.aspx">添加活动</a></p>
<script type="text/javascript">function selAll(){var a=[],c=document.getElementsByName('chkId');for(var i=0;i<c.length;i++)if(c[i].checked)a.push(c[i].value);document.getElementById('hidSelectAll').value=a.join(',');return a.length>0;}</script>
</form>
</body>
</html>
