<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_FileInfo_Add.cs" Inherits="MisaZo.Web.Admin.MisaZo_FileInfo_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<div>作者：<asp:TextBox ID="txtAuthor" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtAuthor" ErrorMessage="必填" Display="Dynamic" /></div>
<div>上传文件：<input type="file" id="fileUpload" runat="server" /></div>
<div><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" /></div>
</form>
</body>
</html>
