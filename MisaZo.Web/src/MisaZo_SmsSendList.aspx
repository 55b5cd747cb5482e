<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_SmsSendList.aspx.cs" Inherits="MisaZo.Web.MisaZo_SmsSendList" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>短信发送记录</title>
<script type="text/javascript">
function getSel(){var v=[],c=document.getElementsByName('chkSel');for(var i=0;i<c.length;i++)if(c[i].checked)v.push(c[i].value);document.getElementById('hidSelectAll').value=v.join(',');return v.length>0&&confirm('确定删除选中的记录吗？');}
</script>
</head>
<body>
<form id="form1" runat="server">
帐号：<asp:DropDownList ID="ddlAccountId" runat="server" />
<asp:DropDownList ID="ddlType" runat="server"><asp:ListItem Value="1">内容</asp:ListItem><asp:ListItem Value="2">返回信息</asp:ListItem></asp:DropDownList><input type="text" id="txtContent" runat="server" />
手机：<asp:TextBox ID="txtMobile" runat="server" /><asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtMobile" ValidationExpression="^\d{0,20}$" ErrorMessage="手机号码格式不正确" />
发送日期：<input type="text" id="txtSendTime" runat="server" />
<asp:Button ID="Button1" runat="server" Text="查询" OnClick="btnSearch_Click" />
<asp:GridView ID="griSmsSend" runat="server" AutoGenerateColumns="false" OnRowDataBound="gri_RowDataBound">
  <Columns>
    <asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkSel" value='<%# Eval("AutoId") %>' /></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="帐号"><ItemTemplate><%# ReadAcount(Eval("AccountId")) %></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="mobile" HeaderText="手机" />
    <asp:BoundField DataField="Content" HeaderText="内容" />
    <asp:BoundField DataField="SendTime" HeaderText="发送时间" />
    <asp:BoundField DataField="BackInfo" HeaderText="返回信息" />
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
