<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_PromotionMessage.aspx.cs" Inherits="MisaZo.Web.Admin._PromotionMessage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>促销信息</title></head>
<body>
<form id="form1" runat="server">
<h3>促销信息</h3>
<table>
  <tr><td>txtTitle</td><td><input type="text" id="txtTitle" runat="server" /></td></tr>
  <tr><td>txtContent</td><td><input type="text" id="txtContent" runat="server" /></td></tr>
  <tr><td>txtAddingTime</td><td><input type="text" id="txtAddingTime" runat="server" /></td></tr>
  <tr><td>DDlIsPublished</td><td><asp:DropDownList ID="DDlIsPublished" runat="server"><asp:ListItem Value="null">全部</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList></td></tr>
  <tr><td>Button1</td><td><asp:Button ID="Button1" runat="server" Text="查询" OnClick="btnSearch_Click" /></td></tr>
  <tr><td>lbDelAll</td><td><asp:LinkButton ID="lbDelAll" runat="server" Text="删除所选" OnClientClick="return selAll();" OnClick="lbDelAll_Click" /></td></tr>
  <tr><td>hidSelectAll</td><td><input type="hidden" id="hidSelectAll" runat="server" /></td></tr>
  <tr><td>griPromotionMessage</td><td><asp:GridView ID="griPromotionMessage" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound"><Columns><asp:TemplateField><ItemTemplate><input type="checkbox" name="chkId" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField><asp:BoundField DataField="Title" HeaderText="Title" /><asp:BoundField DataField="AddingTime" HeaderText="AddingTime" /><asp:BoundField DataField="AlteringTime" HeaderText="AlteringTime" /><asp:BoundField DataField="IsPublished" HeaderText="IsPublished" /><asp:HyperLinkField Text="编辑" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="promotionmessage_edit.aspx?AutoId={0}" /></Columns></asp:GridView></td></tr>
  <tr><td>lbtnFirst</td><td><asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" /></td></tr>
  <tr><td>lbtnPrev</td><td><asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" /></td></tr>
  <tr><td>lbtnNext</td><td><asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" /></td></tr>
  <tr><td>lbtnLast</td><td><asp:LinkButton ID="lbtnLast" runat="server" Text="尾页" OnClick="lbtnLast_Click" /></td></tr>
  <tr><td>txtGoPage</td><td><asp:TextBox ID="txtGoPage" runat="server" OnTextChanged="txtGoPage_TextChanged" AutoPostBack="true" /></td></tr>
</table>
<p><a href="promotionmessage_add.aspx">添加促销信息</a></p>
<script type="text/javascript">function selAll(){var a=[],c=document.getElementsByName('chkId');for(var i=0;i<c.length;i++)if(c[i].checked)a.push(c[i].value);document.getElementById('hidSelectAll').value=a.join(',');return a.length>0;}</script>
</form>
</body>
</html>
