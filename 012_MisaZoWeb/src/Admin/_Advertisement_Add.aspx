<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_Advertisement_Add.cs" Inherits="MisaZo.Web.Admin._Advertisement_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<div>Category：<asp:DropDownList ID="ddlCategory" runat="server"><asp:ListItem Value="1">顶部广告</asp:ListItem><asp:ListItem Value="2">中部广告</asp:ListItem><asp:ListItem Value="3">右侧广告</asp:ListItem></asp:DropDownList></div>
<div>Text：<input type="radio" id="rblText" name="rbType" runat="server" /></div>
<div>Pic：<input type="radio" id="rblPic" name="rbType" runat="server" /></div>
<div>Js：<input type="radio" id="RbJs" name="rbType" runat="server" /></div>
<div>Flash：<input type="radio" id="RbFlash" name="rbType" runat="server" /></div>
<div>Width：<input type="text" id="txtWidth" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtWidth" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtWidth" ValidationExpression="^\d+$" ErrorMessage="请输入数字" Display="Dynamic" /></div>
<div>Height：<input type="text" id="txtHeight" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtHeight" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtHeight" ValidationExpression="^\d+$" ErrorMessage="请输入数字" Display="Dynamic" /></div>
<div>Link：<input type="text" id="txtLink" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtLink" ErrorMessage="必填" Display="Dynamic" /></div>
<div>LargePic：<input type="file" id="fileLargePic" runat="server" /></div>
<div>AutoSnail：<input type="checkbox" id="cbxAutoSnail" runat="server" /></div>
<div>SmallPic：<input type="file" id="fileSmallPic" runat="server" /></div>
<div>AltWords：<input type="text" id="txtAltWords" runat="server" /></div>
<div>ShowStatus：<asp:CheckBox ID="cbxShowStatus" runat="server" /></div>
<div>StartDate：<input type="text" id="txtStartDate" runat="server" /></div>
<div>EndDate：<input type="text" id="txtEndDate" runat="server" /></div>
<div>SortingValue：<input type="text" id="txtSortingValue" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ValidationExpression="^\d+$" ErrorMessage="请输入数字" Display="Dynamic" /></div>
<div>LinkText：<input type="text" id="txtLinkText" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtLinkText" ErrorMessage="必填" Display="Dynamic" /></div>
<div>FontSize：<asp:DropDownList ID="ddlFontSize" runat="server"><asp:ListItem Value="12">12px</asp:ListItem><asp:ListItem Value="14">14px</asp:ListItem><asp:ListItem Value="16">16px</asp:ListItem></asp:DropDownList></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="ddlFontSize" ErrorMessage="必填" Display="Dynamic" /></div>
<div>ShowPages：<asp:CheckBoxList ID="cblShowPages" runat="server" RepeatDirection="Horizontal" /></div>
<div>JsContent：<textarea id="txtJsContent" runat="server"></textarea></div>
<div>FalshLink：<input type="text" id="txtFalshLink" runat="server" /></div>
<div>FlashWidth：<input type="text" id="txtFlashWidth" runat="server" /></div>
<div>FlashHeight：<input type="text" id="txtFlashHeight" runat="server" /></div>
<div><asp:Button ID="btnAdd" runat="server" Text="提交" OnClick="btnAdd_Click" /></div>
</form>
</body>
</html>
