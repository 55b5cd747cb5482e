<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_Article_Edit.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_Article_Edit" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>编号：<asp:Label ID="lblAutoId" runat="server" /></div>
<div>文章类型：<asp:DropDownList ID="ddlArticleType" runat="server" /></div>
<div>文章标题：<asp:TextBox ID="txtCatName" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCatName" ErrorMessage="必填" Display="Dynamic" /></div>
<div>文章内容：<FCKeditorV2:FCKeditor ID="txtContent" runat="server" /></div>
<div><asp:Button ID="btnEdit" runat="server" Text="提交" OnClick="btnEdit_Click" /></div>
</form>
</body>
</html>
