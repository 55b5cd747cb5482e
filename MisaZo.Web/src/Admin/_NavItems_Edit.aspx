<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_NavItems_Edit.aspx.cs" Inherits="MisaZo.Web.Admin._NavItems_Edit" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div>编号：<asp:Label ID="lblAutoid" runat="server" /></div>
<div>所属导航：<asp:DropDownList ID="ddlNavTypeId" runat="server" /></div>
<div>导航内容：<FCKeditorV2:FCKeditor ID="txtContent" runat="server" /></div>
<div>发布：<asp:CheckBox ID="chkIsPublished" runat="server" /></div>
<div>添加时间：<asp:Label ID="lblAddingTime" runat="server" /></div>
<div>修改时间：<asp:Label ID="lblAlteringTime" runat="server" /></div>
<div><asp:Button ID="btnEdit" runat="server" Text="提交" OnClick="btnEdit_Click" /></div>
</form>
</body>
</html>
