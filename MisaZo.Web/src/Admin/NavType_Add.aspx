<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NavType_Add.aspx.cs" Inherits="MisaZo.Web.Admin._NavType_Add" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>导航名称：<asp:TextBox ID="txtNavName" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtNavName" ErrorMessage="必填" Display="Dynamic" /></div>
<div>排序值：<asp:TextBox ID="txtSortingValue" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ValidationExpression="^\d+$" ErrorMessage="请输入数字" Display="Dynamic" /></div>
<div>链接地址：<asp:TextBox ID="txtUrlToNav" runat="server" /></div>
<div>发布：<asp:CheckBox ID="chkIsPublished" runat="server" /></div>
<div>使用站内内容(不选则打开链接地址)：<input type="checkbox" id="chkIsInner" runat="server" /></div>
<div>站内内容：<FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" /></div>
<div><asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" /></div>
</form>
</body>
</html>
