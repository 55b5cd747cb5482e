<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_Template.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_Template" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>模板管理</title></head>
<body>
<form id="form1" runat="server">
<p><a href="MisaZo_Template_Add.aspx">添加模板</a> <a href="MisaZo_FileTemplate.aspx">编辑当前模板文件</a> <a href="MisaZo_Css.aspx">编辑样式表</a></p>
<asp:GridView ID="griTemplate" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkSel" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="AutoId" HeaderText="编号" />
    <asp:BoundField DataField="TempName" HeaderText="模板名称" />
    <asp:BoundField DataField="Path" HeaderText="模板路径" />
    <asp:TemplateField HeaderText="是否使用"><ItemTemplate><%# ChangeStrToBool(Eval("InUse").ToString()) ? "使用中" : "未使用" %></ItemTemplate></asp:TemplateField>
    <asp:HyperLinkField Text="编辑" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="Template_Edit.aspx?autoid={0}" />
  </Columns>
</asp:GridView>
<input type="hidden" id="hidSelectAll" runat="server" />
<p>
<asp:LinkButton ID="lbDelAll" runat="server" Text="删除所选" OnClick="lbDelAll_Click" OnClientClick="return pickSelected();" />
每页<asp:TextBox ID="txtPageSize" runat="server" ReadOnly="true" Columns="3" />条
<asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" />
<asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" />
<asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" />
<asp:LinkButton ID="lbtnLast" runat="server" Text="尾页" OnClick="lbtnLast_Click" />
转到<asp:TextBox ID="txtGoPage" runat="server" Columns="3" AutoPostBack="true" OnTextChanged="txtGoPage_TextChanged" />页
</p>
<script type="text/javascript">function pickSelected(){var v=[],c=document.getElementsByName("chkSel");for(var i=0;i<c.length;i++)if(c[i].checked)v.push(c[i].value);document.getElementById("hidSelectAll").value=v.join(",");return v.length>0&&confirm("确定删除所选记录？");}</script>
</form>
</body>
</html>
