<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Operator_Rights.aspx.cs" Inherits="MisaZo.Web.Admin._Operator_Rights" %>
<%@ Register TagPrefix="uc" TagName="Rights" Src="Rights.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>管理员权限</title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidRightsList" runat="server" />
<uc:Rights ID="Rights1" runat="server" />
<p><asp:Button ID="btnSubmit" runat="server" Text="保存权限" OnClick="btnSubmit_Click" /> <asp:Button ID="btnClear" runat="server" Text="清除选择" OnClick="btnClear_Click" /> <a href="_Operator.aspx">返回列表</a></p>
</form>
</body>
</html>
