<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Advertisement_Edit.aspx.cs" Inherits="MisaZo.Web.Admin._Advertisement_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<div><asp:DropDownList ID="ddlCategory" runat="server" /></div>
<div><!-- TODO HtmlInputRadioButton rblText --></div>
<div><!-- TODO HtmlInputRadioButton rblPic --></div>
<div><input type="text" id="txtWidth" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtWidth" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtWidth" ValidationExpression="^\d+$" ErrorMessage="请输入数字" Display="Dynamic" /></div>
<div><input type="text" id="txtHeight" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtHeight" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtHeight" ValidationExpression="^\d+$" ErrorMessage="请输入数字" Display="Dynamic" /></div>
<div><input type="text" id="txtLink" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtLink" ErrorMessage="必填" Display="Dynamic" /></div>
<div><input type="file" id="fileLargePic" runat="server" /></div>
<div><input type="checkbox" id="cbxAutoSnail" runat="server" /></div>
<div><!-- TODO Image imgOldPic --></div>
<div><input type="file" id="fileSmallPic" runat="server" /></div>
<div><input type="text" id="txtAltWords" runat="server" /></div>
<div><asp:CheckBox ID="cbxShowStatus" runat="server" /></div>
<div><input type="text" id="txtStartDate" runat="server" /></div>
<div><input type="text" id="txtEndDate" runat="server" /></div>
<div><input type="text" id="txtSortingValue" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ValidationExpression="^\d+$" ErrorMessage="请输入数字" Display="Dynamic" /></div>
<div><input type="text" id="txtLinkText" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtLinkText" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:DropDownList ID="ddlFontSize" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="ddlFontSize" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:CheckBoxList ID="cblShowPages" runat="server" RepeatDirection="Horizontal" /></div>
<div><textarea id="txtJsContent" runat="server"></textarea></div>
<div><input type="text" id="txtFalshLink" runat="server" /></div>
<div><!-- TODO HtmlInputRadioButton RbJs --></div>
<div><asp:Label ID="lblAutoId" runat="server" /></div>
<div><asp:Button ID="btnEdit" runat="server" Text="提交" OnClick="btnEdit_Click" /></div>
<div><!-- TODO HtmlInputRadioButton RbFlash --></div>
<div><input type="text" id="txtFlashWidth" runat="server" /></div>
<div><input type="text" id="txtFlashHeight" runat="server" /></div>
</form>
</body>
</html>
