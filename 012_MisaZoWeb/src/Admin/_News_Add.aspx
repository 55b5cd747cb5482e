<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_News_Add.aspx.cs" Inherits="MisaZo.Web.Admin._News_Add" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>SortingValue：<asp:TextBox ID="txtSortingValue" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ValidationExpression="^\d+$" ErrorMessage="请输入数字" Display="Dynamic" /></div>
<div>Publisher：<asp:TextBox ID="txtPublisher" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtPublisher" ErrorMessage="必填" Display="Dynamic" /></div>
<div>Origin：<asp:TextBox ID="txtOrigin" runat="server" /></div>
<div>IsPublished：<asp:CheckBox ID="chkIsPublished" runat="server" /></div>
<div>IsTop：<asp:CheckBox ID="chkIsTop" runat="server" /></div>
<div>ViewNumber：<asp:TextBox ID="txtViewNumber" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtViewNumber" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtViewNumber" ValidationExpression="^\d+$" ErrorMessage="请输入数字" Display="Dynamic" /></div>
<div>Title：<asp:TextBox ID="txtTitle" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTitle" ErrorMessage="必填" Display="Dynamic" /></div>
<div>Content：<FCKeditorV2:FCKeditor ID="txtContent" runat="server" /></div>
<div><asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" /></div>
</form>
</body>
</html>
