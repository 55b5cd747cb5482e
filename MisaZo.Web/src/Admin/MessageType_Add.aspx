<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MessageType_Add.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_MessageType_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>类别名称：<asp:TextBox ID="txtThemeName" runat="server" /></div>
<div>启用：<asp:CheckBox ID="ckbIsOpen" runat="server" /></div>
<div><asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" /></div>
</form>
</body>
</html>
