<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_ArticleType_Edit.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_ArticleType_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>编号：<asp:Label ID="lblAutoId" runat="server" /></div>
<div>类型名称：<asp:TextBox ID="txtCatName" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCatName" ErrorMessage="必填" Display="Dynamic" /></div>
<div>启用：<asp:CheckBox ID="ckbIsOpen" runat="server" /></div>
<div><asp:Button ID="btnEdit" runat="server" Text="提交" OnClick="btnEdit_Click" /></div>
</form>
</body>
</html>
