<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HelpItems_Add.aspx.cs" Inherits="MisaZo.Web.Admin._HelpItems_Add" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>帮助类型：<asp:DropDownList ID="ddlTypeID" runat="server" /></div>
<div>标题：<asp:TextBox ID="txtTitle" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTitle" ErrorMessage="必填" Display="Dynamic" /></div>
<div>内容：<FCKeditorV2:FCKeditor ID="txtContent" runat="server" /></div>
<div><asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" /></div>
</form>
</body>
</html>
