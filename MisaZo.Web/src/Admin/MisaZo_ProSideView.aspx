<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_ProSideView.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_ProSideView" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>商品侧面图</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h3>商品侧面图</h3>
<table>
  <tr><td>已有侧面图</td><td><asp:Panel ID="pAnglePics" runat="server"><asp:DataList ID="dlSideViews" runat="server" RepeatColumns="5" RepeatDirection="Horizontal"><ItemTemplate><a href='<%# ResolveUrl("~/" + Eval("LargeViewPath")) %>' target="_blank"><img src='<%# ResolveUrl("~/" + Eval("SmallViewPath")) %>' alt="" /></a><br /><asp:LinkButton ID="lnkbtnDel" runat="server" Text="删除" CommandArgument='<%# Eval("AutoId") %>' OnClick="lnkbtnDelClick" /></ItemTemplate></asp:DataList></asp:Panel></td></tr>
  <tr><td>上传侧面图</td><td><asp:Panel ID="pAddPics" runat="server"><input type="file" name="sidepic1" /><input type="file" name="sidepic2" /></asp:Panel></td></tr>
  <tr><td>添加水印</td><td><asp:CheckBox ID="cbxWaterMark" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnUpload" runat="server" Text="上传" OnClick="btnUpload_Click" /> <asp:Label ID="lblTips" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
