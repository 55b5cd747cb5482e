<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Message.aspx.cs" Inherits="MisaZo.Web.Admin._Message" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>查询项：<asp:DropDownList ID="ddlType" runat="server"><asp:ListItem Value="1">标题</asp:ListItem><asp:ListItem Value="2">内容</asp:ListItem><asp:ListItem Value="3">会员</asp:ListItem></asp:DropDownList></div>
<div>关键字：<input type="text" id="txtTitle" runat="server" /></div>
<div>留言时间：<input type="text" id="txtStartTime" runat="server" /></div>
<div>已审核：<asp:DropDownList ID="ddlIsChecked" runat="server"><asp:ListItem Value="null">全部</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList></div>
<div>已屏蔽：<asp:DropDownList ID="DDlIsShielded" runat="server"><asp:ListItem Value="null">全部</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList></div>
<div><asp:Button ID="Button1" runat="server" Text="查询" OnClick="btnSearch_Click" /></div>
<div><asp:LinkButton ID="lbDelAll" runat="server" Text="删除所选" OnClick="lbDelAll_Click" OnClientClick="return pickSelected();" /></div>
<div><input type="button" id="btnTrigger" runat="server" value="刷新" /></div>
<input type="hidden" id="hidSelectAll" runat="server" />
<div><div id="Container"><asp:GridView ID="griMessage" runat="server" AutoGenerateColumns="false"><Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkSel" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Title" HeaderText="标题" />
<asp:BoundField DataField="MemberId" HeaderText="会员帐号" />
<asp:BoundField DataField="AddingTime" HeaderText="留言时间" />
<asp:BoundField DataField="AlteringTime" HeaderText="修改时间" />
<asp:TemplateField HeaderText="已回复"><ItemTemplate><%# ChangeStrToBool(Eval("IsReplyed").ToString()) ? "是" : "否" %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="已屏蔽"><ItemTemplate><%# ChangeStrToBool(Eval("IsShielded").ToString()) ? "是" : "否" %></ItemTemplate></asp:TemplateField>
<asp:HyperLinkField Text="编辑" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="Message_Replay.aspx?autoid={0}" />
</Columns></asp:GridView></div></div>
<div><asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" /></div>
<div><asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" /></div>
<div><asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" /></div>
<div><asp:LinkButton ID="lbtnLast" runat="server" Text="尾页" OnClick="lbtnLast_Click" /></div>
<div>转到<asp:TextBox ID="txtGoPage" runat="server" Columns="3" AutoPostBack="true" OnTextChanged="txtGoPage_TextChanged" />页</div>
<script type="text/javascript">function pickSelected(){var v=[],c=document.getElementsByName("chkSel");for(var i=0;i<c.length;i++)if(c[i].checked)v.push(c[i].value);document.getElementById("hidSelectAll").value=v.join(",");return v.length>0&&confirm("确定删除所选记录？");}</script>
</form>
</body>
</html>
