<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Messages_List.aspx.cs" Inherits="MisaZo.Web.Admin._Message_List" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>查询方式：<asp:DropDownList ID="select_num" runat="server"><asp:ListItem Value="0">全部</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem></asp:DropDownList></div>
<div>会员帐号：<input type="text" id="txtMemberId" runat="server" /></div>
<div><asp:ImageButton ID="imgbtn_search" runat="server" AlternateText="查询" OnClick="imgbtn_search_Click" /></div>
<div><asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" /></div>
<div><asp:LinkButton ID="lbDelAll" runat="server" Text="删除所选" OnClick="lbDelAll_Click" OnClientClick="return pickSelected();" /></div>
<input type="hidden" id="hidSelectAll" runat="server" />
<div><asp:GridView ID="griMessage" runat="server" AutoGenerateColumns="false"><Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkSel" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Title" HeaderText="标题" />
<asp:BoundField DataField="Content" HeaderText="内容" />
<asp:TemplateField HeaderText="已审核"><ItemTemplate><%# ChangeStrToBool(Eval("IsChecked").ToString()) ? "是" : "否" %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="已回复"><ItemTemplate><%# ChangeStrToBool(Eval("IsReplyed").ToString()) ? "是" : "否" %></ItemTemplate></asp:TemplateField>
<asp:HyperLinkField Text="编辑" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="Message_Replay.aspx?autoid={0}" />
</Columns></asp:GridView></div>
<script type="text/javascript">function pickSelected(){var v=[],c=document.getElementsByName("chkSel");for(var i=0;i<c.length;i++)if(c[i].checked)v.push(c[i].value);document.getElementById("hidSelectAll").value=v.join(",");return v.length>0&&confirm("确定删除所选记录？");}</script>
</form>
</body>
</html>
