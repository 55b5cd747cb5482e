<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Activity.aspx.cs" Inherits="MisaZo.Web.Admin._Activity" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>促销活动</title></head>
<body>
<form id="form1" runat="server">
<h3>促销活动</h3>
<p>
活动标题：<input type="text" id="txtTitle" runat="server" />
起始日期：<input type="text" id="txtStartTime" runat="server" />
终止日期：<input type="text" id="txtEndTime" runat="server" />
最低消费额度：<input type="text" id="txtBottomConsumeCost" runat="server" />
<asp:Button ID="Button1" runat="server" Text="查询" OnClick="btnSearch_Click" />
</p>
<asp:GridView ID="griActivity" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound">
  <Columns>
    <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkId" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="Title" HeaderText="活动标题" />
    <asp:BoundField DataField="StartTime" HeaderText="起始日期" />
    <asp:BoundField DataField="EndTime" HeaderText="终止日期" />
    <asp:BoundField DataField="BottomConsumeCost" HeaderText="最低消费额度" />
    <asp:HyperLinkField Text="编辑" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="Activity_Edit.aspx?AutoId={0}" />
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
<p><a href="activity_add.aspx">添加活动</a></p>
<script type="text/javascript">function selAll(){var a=[],c=document.getElementsByName('chkId');for(var i=0;i<c.length;i++)if(c[i].checked)a.push(c[i].value);document.getElementById('hidSelectAll').value=a.join(',');return a.length>0;}</script>
</form>
</body>
</html>
