<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_InitiateSiteNote.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_InitiateSiteNote" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div><asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" /></div>
<input type="hidden" id="hidSelectAll" runat="server" />
<div><asp:LinkButton ID="lbtnFirst" runat="server" Text="首页" OnClick="lbtnFirst_Click" /></div>
<div><asp:LinkButton ID="lbtnLast" runat="server" Text="尾页" OnClick="lbtnLast_Click" /></div>
<div><asp:LinkButton ID="lbtnNext" runat="server" Text="下一页" OnClick="lbtnNext_Click" /></div>
<div><asp:LinkButton ID="lbtnPrev" runat="server" Text="上一页" OnClick="lbtnPrev_Click" /></div>
<div><asp:GridView ID="griMember" runat="server" AutoGenerateColumns="true">GRIDCOLS</asp:GridView></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="None" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:RequiredFieldValidator ID="rfvTitle" runat="server" ControlToValidate="None" ErrorMessage="必填" Display="Dynamic" /></div>
<div><!-- TODO Panel pNote --></div>
<div><asp:TextBox ID="txtContent" runat="server" /></div>
<div><asp:TextBox ID="txtGoPage" runat="server" Columns="3" AutoPostBack="true" OnTextChanged="txtGoPage_TextChanged" /></div>
<div><asp:TextBox ID="txtTitle" runat="server" /></div>
<div><!-- TODO Panel pMemberList --></div>
</form>
</body>
</html>
