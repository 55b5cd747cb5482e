<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_RechargeCard_Add.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_RechargeCard_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加充值卡</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>卡类型：</td><td><input type="radio" id="rbInner" name="inner" runat="server" checked="true" />内部卡 <input type="radio" id="rbNonInner" name="inner" runat="server" />外部卡</td></tr>
  <tr><td>销售方式：</td><td><input type="radio" id="rbInnerSale" name="sale" runat="server" checked="true" />内部销售 <input type="radio" id="rbNonInnerSale" name="sale" runat="server" />代理销售</td></tr>
  <tr><td>关联商品编号：</td><td><input type="text" id="txtRelatingProId" runat="server" /> <a href="MisaZo_ProductForRechargeCard.aspx" target="_blank">选择商品</a></td></tr>
  <tr><td>添加方式：</td><td><input type="radio" id="rbSingleAdd" name="addtype" runat="server" checked="true" />单张添加 <input type="radio" id="rbBatchAdd" name="addtype" runat="server" />批量添加 <input type="radio" id="rbAutoProduced" name="addtype" runat="server" />自动生成</td></tr>
  <tr><td>生成张数：</td><td><asp:TextBox ID="txtQuantity" runat="server" /></td></tr>
  <tr><td>卡号：</td><td><asp:TextBox ID="txtCardNum" runat="server" /></td></tr>
  <tr><td>密码：</td><td><asp:TextBox ID="txtCardPwd" runat="server" /></td></tr>
  <tr><td>批量(每行 卡号+分隔符+密码)：</td><td><textarea id="txtBatch" runat="server" rows="6" cols="40"></textarea> 分隔符：<input type="text" id="txtSeperator" runat="server" value="," size="2" /></td></tr>
  <tr><td>赠送积分：</td><td><asp:TextBox ID="txtDonateNum" runat="server" /></td></tr>
  <tr><td>单位：</td><td><select id="ddlSelect" runat="server"><option value="元">元</option><option value="美元">美元</option></select></td></tr>
  <tr><td>面值：</td><td><asp:TextBox ID="txtFaceValue" runat="server" /></td></tr>
  <tr><td>售价：</td><td><asp:TextBox ID="txtPrice" runat="server" /></td></tr>
  <tr><td>过期日期：</td><td><input type="text" id="txtExpiringDate" runat="server" /></td></tr>
  <tr><td>代理商：</td><td><asp:TextBox ID="txtAgent" runat="server" /></td></tr>
  <tr><td></td><td><input type="hidden" id="query_keyword" runat="server" /><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>
