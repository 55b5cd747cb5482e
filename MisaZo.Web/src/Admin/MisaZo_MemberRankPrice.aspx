<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_MemberRankPrice.cs" Inherits="MisaZo.Web.Admin.MisaZo_MemberRankPrice" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>会员等级价格</title></head>
<body>
<form id="form1" runat="server">
<h3>会员等级价格</h3>
<asp:GridView ID="griMemberRankPrice" runat="server" AutoGenerateColumns="false"><Columns><asp:BoundField DataField="memberrankname" HeaderText="会员等级" /><asp:BoundField DataField="defaultprice" HeaderText="默认价格" /><asp:TemplateField HeaderText="会员价格"><ItemTemplate><input type="hidden" id="hidmemberrankid" runat="server" value='<%# Eval("memberrankid") %>' /><input type="text" id="txtPrice" runat="server" value='<%# Eval("price") %>' /></ItemTemplate></asp:TemplateField></Columns></asp:GridView>
<p><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" /></p>
</form>
</body>
</html>
