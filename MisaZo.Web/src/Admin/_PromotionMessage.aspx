<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_PromotionMessage.aspx.cs" Inherits="MisaZo.Web.Admin._PromotionMessage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>促销信息</title></head>
<body>
<form id="form1" runat="server">
<h3>促销信息</h3>
<p>
标题：<input type="text" id="txtTitle" runat="server" />
内容：<input type="text" id="txtContent" runat="server" />
添加日期：<input type="text" id="txtAddingTime" runat="server" />
是否发布：<asp:DropDownList ID="DDlIsPublished" runat="server"><asp:ListItem Value="null">全部</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList>
<asp:Button ID="Button1" runat="server" Text="查询" OnClick="btnSearch_Click" />
</p>
<asp:GridView ID="griPromotionMessage" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound">
  <Columns>
    <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkId" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="Title" HeaderText="标题" />
    <asp:BoundField DataField="AddingTime" HeaderText="添加时间" />
    <asp:BoundField DataField="AlteringTime" HeaderText="修改时间" />
    <asp:TemplateField HeaderText="发布"><ItemTemplate><%# ChangeStrToBool(Eval("IsPublished").ToString()) ? "是" : "否" %></ItemTemplate></asp:TemplateField>
    <asp:HyperLinkField Text="编辑" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="promotionmessage_edit.aspx?AutoId={0}" />
  </Columns>
</asp:GridView>
<input type="hidden" id="hidSelectAll" runat="server" />
<p>
<asp:LinkButton ID="lbDelAll" runat="server" Text="删除所选" OnClientClick="return selAll();" OnClick="lbDelAll_Click" />
<asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" />
<asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" />
<asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" />
<asp:LinkButton ID="lbtnLast" runat="server" Text="尾页" OnClick="lbtnLast_Click" />
转到<asp:TextBox ID="txtGoPage" runat="server" Columns="3" OnTextChanged="txtGoPage_TextChanged" AutoPostBack="true" />页
</p>
<p><a href="promotionmessage_add.aspx">添加促销信息</a></p>
<script type="text/javascript">function selAll(){var a=[],c=document.getElementsByName('chkId');for(var i=0;i<c.length;i++)if(c[i].checked)a.push(c[i].value);document.getElementById('hidSelectAll').value=a.join(',');return a.length>0;}</script>
</form>
</body>
</html>
