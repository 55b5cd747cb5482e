<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="List.3.aspx.cs" Inherits="MisaZo.Web.Admin._DeliveryArea" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>配送地区</title></head>
<body>
<form id="form1" runat="server">
<p><a href="_DeliveryArea_Add.aspx">添加配送地区</a></p><table>
  <tr><td></td><td><asp:LinkButton ID="lbDelAll" runat="server" Text="删除所选" OnClick="lbDelAll_Click" OnClientClick="return pickSelected();" /></td></tr>
  <tr><td></td><td><input type="hidden" id="hidSelectAll" runat="server" /></td></tr>
  <tr><td></td><td><asp:GridView ID="griDeliveryArea" runat="server" AutoGenerateColumns="false"><Columns>
<asp:TemplateField><ItemTemplate><input type="checkbox" name="chkSel" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="AutoId" HeaderText="编号" />
<asp:BoundField DataField="AreaName" HeaderText="地区名称" />
<asp:BoundField DataField="ShowStatus" HeaderText="是否显示" />
<asp:BoundField DataField="SortingValue" HeaderText="排序" />
<asp:HyperLinkField Text="编辑" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="_DeliveryArea_Edit.aspx?autoid={0}" />
</Columns></asp:GridView></td></tr>
  <tr><td></td><td><asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" /></td></tr>
  <tr><td></td><td><asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" /></td></tr>
  <tr><td></td><td><asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" /></td></tr>
  <tr><td></td><td><asp:LinkButton ID="lbtnLast" runat="server" Text="尾页" OnClick="lbtnLast_Click" /></td></tr>
  <tr><td>转到页</td><td><asp:TextBox ID="txtGoPage" runat="server" Columns="3" AutoPostBack="true" OnTextChanged="txtGoPage_TextChanged" /></td></tr>
</table>
<script type="text/javascript">function pickSelected(){var v=[],c=document.getElementsByName("chkSel");for(var i=0;i<c.length;i++)if(c[i].checked)v.push(c[i].value);document.getElementById("hidSelectAll").value=v.join(",");return v.length>0&&confirm("确定删除所选记录？");}</script>
</form>
</body>
</html>