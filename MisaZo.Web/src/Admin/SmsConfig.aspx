<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SmsConfig.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_SmsConfig" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>短信接口</title>
<script type="text/javascript">
function getSel(){var v=[],c=document.getElementsByName('chkSel');for(var i=0;i<c.length;i++)if(c[i].checked)v.push(c[i].value);document.getElementById('hidSelectAll').value=v.join(',');return v.length>0&&confirm('确定删除选中的记录吗？');}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="griSmsConfig" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound">
  <Columns>
    <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkSel" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="Account" HeaderText="帐号" />
    <asp:BoundField DataField="price" HeaderText="单价" />
    <asp:BoundField DataField="ServiceUrl" HeaderText="服务地址" />
    <asp:TemplateField HeaderText="启用"><ItemTemplate><%# ChangeStrToBool(Eval("IsOpen").ToString()) ? "是" : "否" %></ItemTemplate></asp:TemplateField>
    <asp:HyperLinkField DataNavigateUrlFields="AutoId" DataNavigateUrlFormatString="_SmsConfig_Edit.aspx?Autoid={0}" Text="编辑" />
  </Columns>
</asp:GridView>
<input type="hidden" id="hidSelectAll" runat="server" />
<asp:LinkButton ID="lbDelAll" runat="server" OnClientClick="return getSel();" OnClick="lbDelAll_Click">删除选中</asp:LinkButton>
<asp:LinkButton ID="lbtnFirst" runat="server" OnClick="lbtnFirst_Click">首页</asp:LinkButton>
<asp:LinkButton ID="lbtnPrev" runat="server" OnClick="lbtnPrev_Click">上一页</asp:LinkButton>
<asp:LinkButton ID="lbtnNext" runat="server" OnClick="lbtnNext_Click">下一页</asp:LinkButton>
<asp:LinkButton ID="lbtnLast" runat="server" OnClick="lbtnLast_Click">末页</asp:LinkButton>
转到<asp:TextBox ID="txtGoPage" runat="server" Columns="3" AutoPostBack="true" OnTextChanged="txtGoPage_TextChanged" />页
</form>
</body>
</html>
