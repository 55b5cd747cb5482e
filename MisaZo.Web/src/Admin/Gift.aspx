<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Gift.aspx.cs" Inherits="MisaZo.Web.Admin._Gift" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>赠品</title></head>
<body>
<form id="form1" runat="server">
<h3>赠品</h3>
<p>
赠品编号：<input type="text" id="txtProId" runat="server" />
赠品名称：<input type="text" id="txtProName" runat="server" />
所属分类：<asp:DropDownList ID="ddlCategory" runat="server"></asp:DropDownList>
添加日期：<input type="text" id="txtStartTime" runat="server" />
是否上架：<asp:DropDownList ID="DDlIsChecked" runat="server"><asp:ListItem Value="null">全部</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList>
<asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
</p>
<asp:GridView ID="griGift" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound">
  <Columns>
    <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkId" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="ProCode" HeaderText="赠品编号" />
    <asp:BoundField DataField="ProName" HeaderText="赠品名称" />
    <asp:BoundField DataField="StockNumber" HeaderText="库存量" />
    <asp:TemplateField HeaderText="上架"><ItemTemplate><%# ChangeStrToBool(Eval("IsPublished").ToString()) ? "是" : "否" %></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="specialprice" HeaderText="本店售价" />
    <asp:HyperLinkField Text="编辑" DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="_Gift_Edit.aspx?AutoId={0}" />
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
<p><a href="Gift_Add.aspx">添加赠品</a></p>
<script type="text/javascript">function selAll(){var a=[],c=document.getElementsByName('chkId');for(var i=0;i<c.length;i++)if(c[i].checked)a.push(c[i].value);document.getElementById('hidSelectAll').value=a.join(',');return a.length>0;}</script>
</form>
</body>
</html>
