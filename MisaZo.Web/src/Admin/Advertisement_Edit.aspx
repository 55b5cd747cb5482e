<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Advertisement_Edit.aspx.cs" Inherits="MisaZo.Web.Admin._Advertisement_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改广告</title><script type="text/javascript" src="js/admin.js"></script></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h3>修改广告</h3>
<div>编号：<asp:Label ID="lblAutoId" runat="server" /></div>
<div>广告位置：<asp:DropDownList ID="ddlCategory" runat="server"><asp:ListItem Value="1">顶部广告</asp:ListItem><asp:ListItem Value="2">中部广告</asp:ListItem><asp:ListItem Value="3">右侧广告</asp:ListItem></asp:DropDownList></div>
<div>广告类型：<input type="radio" id="rblText" name="rbType" runat="server" />文字 <input type="radio" id="rblPic" name="rbType" runat="server" />图片 <input type="radio" id="RbJs" name="rbType" runat="server" />代码 <input type="radio" id="RbFlash" name="rbType" runat="server" />Flash</div>
<div>图片宽度：<input type="text" id="txtWidth" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtWidth" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtWidth" ValidationExpression="^\d+$" ErrorMessage="请输入数字" Display="Dynamic" /></div>
<div>图片高度：<input type="text" id="txtHeight" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtHeight" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtHeight" ValidationExpression="^\d+$" ErrorMessage="请输入数字" Display="Dynamic" /></div>
<div>链接地址：<input type="text" id="txtLink" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtLink" ErrorMessage="必填" Display="Dynamic" /></div>
<div>链接文字：<input type="text" id="txtLinkText" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtLinkText" ErrorMessage="必填" Display="Dynamic" /></div>
<div>当前图片：<asp:Image ID="imgOldPic" runat="server" /></div>
<div>广告图片：<input type="file" id="fileLargePic" runat="server" /></div>
<div>自动生成小图：<input type="checkbox" id="cbxAutoSnail" runat="server" /></div>
<div>小图：<input type="file" id="fileSmallPic" runat="server" /></div>
<div>图片说明文字：<input type="text" id="txtAltWords" runat="server" /></div>
<div>广告代码：<textarea id="txtJsContent" runat="server"></textarea></div>
<div id="Flash1">Flash地址：<input type="text" id="txtFalshLink" runat="server" /></div>
<div id="Flash2">Flash宽度：<input type="text" id="txtFlashWidth" runat="server" /> Flash高度：<input type="text" id="txtFlashHeight" runat="server" /></div>
<div>字体大小：<asp:DropDownList ID="ddlFontSize" runat="server"><asp:ListItem Value="12">12px</asp:ListItem><asp:ListItem Value="14">14px</asp:ListItem><asp:ListItem Value="16">16px</asp:ListItem></asp:DropDownList></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="ddlFontSize" ErrorMessage="必填" Display="Dynamic" /></div>
<div>显示页面：<asp:CheckBoxList ID="cblShowPages" runat="server" RepeatDirection="Horizontal" /></div>
<div>开始日期：<input type="text" id="txtStartDate" runat="server" /></div>
<div>结束日期：<input type="text" id="txtEndDate" runat="server" /></div>
<div>排序值：<input type="text" id="txtSortingValue" runat="server" /></div>
<div><asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="必填" Display="Dynamic" /></div>
<div><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ValidationExpression="^\d+$" ErrorMessage="请输入数字" Display="Dynamic" /></div>
<div>启用：<asp:CheckBox ID="cbxShowStatus" runat="server" /></div>
<div><asp:Button ID="btnEdit" runat="server" Text="提交" OnClick="btnEdit_Click" /></div>
</form>
</body>
</html>
