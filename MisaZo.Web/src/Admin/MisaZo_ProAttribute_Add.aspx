<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_ProAttribute_Add.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_ProAttribute_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加商品属性</title></head>
<body>
<form id="form1" runat="server">
<h3>添加商品属性</h3>
<table>
  <tr><td>属性名称</td><td><asp:TextBox ID="txtAttrName" runat="server" /></td></tr>
  <tr><td>所属分类</td><td><input type="hidden" id="hidCatId" runat="server" /><select onchange="document.getElementById('hidCatId').value=this.value"><%= MisaZo.Logic.Shop.GetCategorySelectOption() %></select></td></tr>
  <tr><td>属性类型</td><td><asp:RadioButtonList ID="rblType" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal"><asp:ListItem Value="1">单选</asp:ListItem><asp:ListItem Value="2">多选</asp:ListItem></asp:RadioButtonList></td></tr>
  <tr><td>前台筛选方式</td><td><asp:RadioButtonList ID="rblFrontChooseMode" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal"><asp:ListItem Value="0">不筛选</asp:ListItem><asp:ListItem Value="1">列表</asp:ListItem><asp:ListItem Value="2">下拉</asp:ListItem></asp:RadioButtonList></td></tr>
  <tr><td>购买时可选</td><td><asp:RadioButtonList ID="rbOptionalPurchase" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal"><asp:ListItem Value="true">是</asp:ListItem><asp:ListItem Value="false">否</asp:ListItem></asp:RadioButtonList></td></tr>
  <tr><td>是否必填</td><td><asp:RadioButtonList ID="rblIsRequired" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal"><asp:ListItem Value="true">是</asp:ListItem><asp:ListItem Value="false">否</asp:ListItem></asp:RadioButtonList></td></tr>
  <tr><td>排序值</td><td><asp:TextBox ID="txtSortingValue" runat="server" /></td></tr>
  <tr><td>可选值（以逗号分隔）</td><td><asp:TextBox ID="txtOptionalValue" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>
