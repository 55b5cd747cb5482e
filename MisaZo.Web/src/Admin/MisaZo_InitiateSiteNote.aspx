<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_InitiateSiteNote.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_InitiateSiteNote" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="pNote" runat="server">
<div>标题：<asp:TextBox ID="txtTitle" runat="server" /><asp:RequiredFieldValidator ID="rfvTitle" runat="server" ControlToValidate="txtTitle" ErrorMessage="必填" Display="Dynamic" /></div>
<div>内容：<asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtContent" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:Button ID="btnAdd" runat="server" Text="选择会员" OnClick="btnAdd_Click" /></div>
</asp:Panel>
<asp:Panel ID="pMemberList" runat="server" Visible="false">
<input type="hidden" id="hidSelectAll" runat="server" />
<div><asp:GridView ID="griMember" runat="server" AutoGenerateColumns="false"><Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkSel" value='<%# Eval("MemberId") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="MemberId" HeaderText="会员帐号" />
<asp:BoundField DataField="FullName" HeaderText="姓名" />
<asp:TemplateField HeaderText="性别"><ItemTemplate><%# ChangeStrToBool(Eval("Sex").ToString()) ? "男" : "女" %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="会员等级"><ItemTemplate><%# GetRankName(Eval("rankid")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Telephone" HeaderText="电话" />
<asp:BoundField DataField="ZipCode" HeaderText="邮编" />
<asp:BoundField DataField="CompanyName" HeaderText="公司" />
<asp:BoundField DataField="AddingTime" HeaderText="注册时间" />
<asp:TemplateField HeaderText="已验证"><ItemTemplate><%# ChangeStrToBool(Eval("IsVerified").ToString()) ? "是" : "否" %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="禁用"><ItemTemplate><%# ChangeStrToBool(Eval("IsBanned").ToString()) ? "已禁用" : "正常" %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="BanPeriod" HeaderText="禁用天数" />
<asp:BoundField DataField="PointNum" HeaderText="积分" />
<asp:BoundField DataField="AccountBalance" HeaderText="帐户余额" />
</Columns></asp:GridView></div>
<div><asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" /> <asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" /> <asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" /> <asp:LinkButton ID="lbtnLast" runat="server" Text="尾页" OnClick="lbtnLast_Click" /> 转到<asp:TextBox ID="txtGoPage" runat="server" Columns="3" AutoPostBack="true" OnTextChanged="txtGoPage_TextChanged" />页</div>
<div><asp:Button ID="btnSubmit" runat="server" Text="发送" OnClick="btnSubmit_Click" OnClientClick="return pickSelected();" /></div>
</asp:Panel>
<script type="text/javascript">function pickSelected(){var v=[],c=document.getElementsByName("chkSel");for(var i=0;i<c.length;i++)if(c[i].checked)v.push(c[i].value);document.getElementById("hidSelectAll").value=v.join(",");return v.length>0;}</script>
</form>
</body>
</html>
