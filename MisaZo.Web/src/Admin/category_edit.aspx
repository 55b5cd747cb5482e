<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="category_edit.aspx.cs" Inherits="MisaZo.Web.Admin._Category_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改商品分类</title><script type="text/javascript" src="js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<h3>修改商品分类</h3>
<table>
  <tr><td>分类编号</td><td><asp:Label ID="lblCatId" runat="server" /></td></tr>
  <tr><td>分类名称</td><td><asp:TextBox ID="txtCatName" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCatName" ErrorMessage="*" Display="Dynamic" /></td></tr>
  <tr><td>顶级分类</td><td><input type="checkbox" id="cbxTopCat" runat="server" checked="checked" onclick="$('parentrow').style.display=this.checked?'none':''" /></td></tr>
  <tr id="parentrow"><td>上级分类</td><td><asp:DropDownList ID="ddlParentId" runat="server"></asp:DropDownList></td></tr>
  <tr><td>排序值</td><td><asp:TextBox ID="txtCatSortValue" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtCatSortValue" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtCatSortValue" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>复制自定义属性</td><td><select id="ddlCopyCustomAttributes" runat="server" onchange="CopyCustomAttributes(this.value,'tbParent')"></select><input type="hidden" id="hidVal" runat="server" /></td></tr>
  <tr><td>自定义属性</td><td><table id="tbParent"></table><input type="button" value="添加属性" onclick="AddAttributeRow('tbParent','','')" /></td></tr>
  <tr><td>备注</td><td><asp:TextBox ID="txtCatRemarks" runat="server" /></td></tr>
  <tr><td>是否发布</td><td><asp:CheckBox ID="chkCatIsPublished" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnEdit" runat="server" Text="修改" OnClick="btnEdit_Click" /></td></tr>
</table>
</form>
</body>
</html>
