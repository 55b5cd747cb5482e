<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_VoteTheme_Edit.aspx.cs" Inherits="MisaZo.Web.Admin._VoteTheme_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>编号：<asp:Label ID="lblAutoId" runat="server" /></div>
<div>投票主题：<asp:TextBox ID="txtThemeContent" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtThemeContent" ErrorMessage="必填" Display="Dynamic" /></div>
<div>启用：<asp:CheckBox ID="chkThemeOpen" runat="server" /></div>
<div>排序值：<asp:TextBox ID="txtSortingValue" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ValidationExpression="^\d+$" ErrorMessage="请输入数字" Display="Dynamic" /></div>
<div>添加时间：<asp:Label ID="lblAddingTime" runat="server" /></div>
<div>修改时间：<asp:Label ID="lblAlteringTime" runat="server" /></div>
<div><asp:Button ID="btnEdit" runat="server" Text="提交" OnClick="btnEdit_Click" /></div>
</form>
</body>
</html>
