<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HelpItems.aspx.cs" Inherits="MisaZo.Web.Admin._HelpItems" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div><asp:LinkButton ID="lbDelAll" runat="server" Text="删除所选" OnClick="lbDelAll_Click" OnClientClick="return pickSelected();" /></div>
<input type="hidden" id="hidSelectAll" runat="server" />
<div><asp:GridView ID="griHelpItems" runat="server" AutoGenerateColumns="false"><Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkSel" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="title" HeaderText="标题" />
<asp:TemplateField HeaderText="帮助类型"><ItemTemplate><%# GetHelpTypeName(Eval("TypeId")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="AddingTime" HeaderText="添加时间" />
<asp:BoundField DataField="AlteringTime" HeaderText="修改时间" />
<asp:HyperLinkField Text="编辑" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="_HelpItems_Edit.aspx?autoid={0}" />
</Columns></asp:GridView></div>
<div><asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" /></div>
<div><asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" /></div>
<div><asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" /></div>
<div><asp:LinkButton ID="lbtnLast" runat="server" Text="尾页" OnClick="lbtnLast_Click" /></div>
<div>转到<asp:TextBox ID="txtGoPage" runat="server" Columns="3" AutoPostBack="true" OnTextChanged="txtGoPage_TextChanged" />页</div>
<script type="text/javascript">function pickSelected(){var v=[],c=document.getElementsByName("chkSel");for(var i=0;i<c.length;i++)if(c[i].checked)v.push(c[i].value);document.getElementById("hidSelectAll").value=v.join(",");return v.length>0&&confirm("确定删除所选记录？");}</script>
</form>
</body>
</html>
