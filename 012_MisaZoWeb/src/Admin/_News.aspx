<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_News.aspx.cs" Inherits="MisaZo.Web.Admin._News" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>Title：<input type="text" id="txtTitle" runat="server" /></div>
<div>Content：<input type="text" id="txtContent" runat="server" /></div>
<div>AddingTime：<input type="text" id="txtAddingTime" runat="server" /></div>
<div>Publisher：<input type="text" id="txtPublisher" runat="server" /></div>
<div>IsPublished：<asp:DropDownList ID="DDlIsPublished" runat="server"><asp:ListItem Value="null">全部</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList></div>
<div>IsTop：<asp:DropDownList ID="DDlIsTop" runat="server"><asp:ListItem Value="null">全部</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="Button1" runat="server" Text="查询" OnClick="btnSearch_Click" /></div>
<div><asp:LinkButton ID="lbDelAll" runat="server" Text="删除所选" OnClick="lbDelAll_Click" OnClientClick="return pickSelected();" /></div>
<input type="hidden" id="hidSelectAll" runat="server" />
<div><asp:GridView ID="griNews" runat="server" AutoGenerateColumns="true"><Columns><asp:TemplateField><ItemTemplate><input type="checkbox" name="chkSel" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField><asp:HyperLinkField Text="编辑" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="PressNews_Edit.aspx?autoid={0}" /></Columns></asp:GridView></div>
<div><asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" /></div>
<div><asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" /></div>
<div><asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" /></div>
<div><asp:LinkButton ID="lbtnLast" runat="server" Text="尾页" OnClick="lbtnLast_Click" /></div>
<div><asp:TextBox ID="txtGoPage" runat="server" Columns="3" AutoPostBack="true" OnTextChanged="txtGoPage_TextChanged" /></div>
<script type="text/javascript">function pickSelected(){var v=[],c=document.getElementsByName("chkSel");for(var i=0;i<c.length;i++)if(c[i].checked)v.push(c[i].value);document.getElementById("hidSelectAll").value=v.join(",");return v.length>0&&confirm("确定删除所选记录？");}</script>
</form>
</body>
</html>
