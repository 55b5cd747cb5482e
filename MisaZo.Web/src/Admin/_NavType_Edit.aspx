<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_NavType_Edit.aspx.cs" Inherits="MisaZo.Web.Admin._NavType_Edit" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改导航类型</title><script type="text/javascript" src="js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<h3>修改导航类型</h3>
<div>编号：<asp:Label ID="lblAutoId" runat="server" /></div>
<div>导航名称：<asp:TextBox ID="txtNavName" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtNavName" ErrorMessage="必填" Display="Dynamic" /></div>
<div>排序值：<asp:TextBox ID="txtSortingValue" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ValidationExpression="^\d+$" ErrorMessage="请输入数字" Display="Dynamic" /></div>
<div>发布：<asp:CheckBox ID="chkIsPublished" runat="server" /></div>
<div>站内内容：<input type="checkbox" id="chkIsInner" runat="server" onclick="if(this.checked)hidelinkurl();else hidecontent()" /></div>
<div id="linkurlrow">链接地址：<asp:TextBox ID="txtUrlToNav" runat="server" /></div>
<div id="contentrow">内容：<FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" /></div>
<div><asp:Button ID="btnEdit" runat="server" Text="提交" OnClick="btnEdit_Click" /></div>
</form>
</body>
</html>
