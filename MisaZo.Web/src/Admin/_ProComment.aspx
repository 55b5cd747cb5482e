<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_ProComment.aspx.cs" Inherits="MisaZo.Web.Admin._ProComment" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>标题：<input type="text" id="txtTitle" runat="server" /></div>
<div>内容：<input type="text" id="txtContent" runat="server" /></div>
<div>评论日期：<input type="text" id="txtStartTime" runat="server" /></div>
<div>已审核：<asp:DropDownList ID="DDlIsChecked" runat="server"><asp:ListItem Value="null">全部</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList></div>
<div>已屏蔽：<asp:DropDownList ID="DDlIsShield" runat="server"><asp:ListItem Value="null">全部</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList></div>
<div>已回复：<asp:DropDownList ID="DDlIsReplied" runat="server"><asp:ListItem Value="null">全部</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="Button1" runat="server" Text="查询" OnClick="btnSearch_Click" /></div>
<div><asp:LinkButton ID="lbDelAll" runat="server" Text="删除所选" OnClick="lbDelAll_Click" OnClientClick="return pickSelected();" /></div>
<input type="hidden" id="hidSelectAll" runat="server" />
<div><asp:GridView ID="griProComment" runat="server" AutoGenerateColumns="false"><Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkSel" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="商品"><ItemTemplate><%# GetProName(Eval("ProId"),20) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Title" HeaderText="标题" />
<asp:BoundField DataField="AddingTime" HeaderText="评论时间" />
<asp:TemplateField HeaderText="已审核"><ItemTemplate><%# ChangeStrToBool(Eval("IsChecked").ToString()) ? "是" : "否" %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="已屏蔽"><ItemTemplate><%# ChangeStrToBool(Eval("IsShielded").ToString()) ? "是" : "否" %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="已回复"><ItemTemplate><%# ChangeStrToBool(Eval("IsReplied").ToString()) ? "是" : "否" %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="ReplierName" HeaderText="回复人" />
<asp:BoundField DataField="ReplyingTime" HeaderText="回复时间" />
<asp:BoundField DataField="Ip" HeaderText="IP" />
<asp:BoundField DataField="AlteringTime" HeaderText="修改时间" />
<asp:HyperLinkField Text="编辑" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="ProComment_Content.aspx?autoid={0}" />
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
