<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_IPAccessConfig.aspx.cs" Inherits="MisaZo.Web.Admin._IPAccessConfig" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>IP访问设置</title></head>
<body>
<form id="form1" runat="server">
<p><a href="IPAccessConfigAdd.aspx">添加屏蔽IP</a></p><table>
  <tr><td>状态</td><td><asp:DropDownList ID="ddlType" runat="server"><asp:ListItem Value="null">全部</asp:ListItem><asp:ListItem Value="True">已屏蔽</asp:ListItem><asp:ListItem Value="False">未屏蔽</asp:ListItem></asp:DropDownList></td></tr>
  <tr><td>屏蔽IP</td><td><input type="text" id="txtIpToShield" runat="server" /></td></tr>
  <tr><td>开始时间</td><td><input type="text" id="txtStartTime" runat="server" /></td></tr>
  <tr><td>结束时间</td><td><input type="text" id="txtEndTime" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="搜索" OnClick="btnSearch_Click" /></td></tr>
  <tr><td></td><td><asp:LinkButton ID="lbDelAll" runat="server" Text="删除所选" OnClick="lbDelAll_Click" OnClientClick="return pickSelected();" /></td></tr>
  <tr><td></td><td><input type="hidden" id="hidSelectAll" runat="server" /></td></tr>
  <tr><td></td><td><asp:GridView ID="griIPAccessConfig" runat="server" AutoGenerateColumns="false"><Columns>
<asp:TemplateField><ItemTemplate><input type="checkbox" name="chkSel" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="AutoId" HeaderText="编号" />
<asp:BoundField DataField="IpToShield" HeaderText="屏蔽IP" />
<asp:BoundField DataField="IsShielded" HeaderText="是否屏蔽" />
<asp:BoundField DataField="ShieldStartTime" HeaderText="开始时间" />
<asp:BoundField DataField="ShieldEndTime" HeaderText="结束时间" />
<asp:HyperLinkField Text="编辑" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="_IPAccessConfig_Edit.aspx?autoid={0}" />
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