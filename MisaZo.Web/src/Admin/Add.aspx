<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Add.aspx.cs" Inherits="MisaZo.Web.Admin._NavItems_Add" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>所属导航：<asp:DropDownList ID="ddlHelpTypeId" runat="server" /></div>
<div>导航内容：<FCKeditorV2:FCKeditor ID="txtContent" runat="server" /></div>
<div>发布：<asp:CheckBox ID="chkIsPublished" runat="server" /></div>
<div><asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" /></div>
</form>
</body>
</html>
