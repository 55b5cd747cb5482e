<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_VoteItem_Edit.aspx.cs" Inherits="MisaZo.Web.Admin._VoteItem_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>编号：<asp:Label ID="lblAutoId" runat="server" /></div>
<div>投票主题：<asp:DropDownList ID="ddlNewTheme" runat="server" /></div>
<div>投票项：<asp:TextBox ID="txtItemContent" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtItemContent" ErrorMessage="必填" Display="Dynamic" /></div>
<div>票数：<asp:TextBox ID="txtVotingNum" runat="server" /></div>
<div><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtVotingNum" ValidationExpression="^\d+$" ErrorMessage="请输入数字" Display="Dynamic" /></div>
<div><asp:RequiredFieldValidator ID="rfvVoteNum" runat="server" ControlToValidate="txtVotingNum" ErrorMessage="必填" Display="Dynamic" /></div>
<div>排序值：<asp:TextBox ID="txtSortingValue" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtSortingValue" ValidationExpression="^\d+$" ErrorMessage="请输入数字" Display="Dynamic" /></div>
<div><asp:Button ID="btnEdit" runat="server" Text="提交" OnClick="btnEdit_Click" /></div>
</form>
</body>
</html>
