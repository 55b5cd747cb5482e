<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OrderDetails.aspx.cs" Inherits="MisaZo.Web.Admin._OrderDetails" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>订单详情</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>订单号：</td><td><asp:Label ID="lblOrderId" runat="server" /></td><td>下单时间：</td><td><asp:Label ID="lblAddingTime" runat="server" /></td></tr>
  <tr><td>修改时间：</td><td><asp:Label ID="lblAlteringTime" runat="server" /></td><td>订单状态：</td><td><asp:CheckBoxList ID="cblStatus" runat="server" RepeatDirection="Horizontal" /></td></tr>
  <tr><td>取消订单：</td><td><asp:CheckBox ID="cbxIsCanceled" runat="server" /></td><td>是否付款：</td><td><asp:RadioButtonList ID="rblIsPaided" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="false">未付款</asp:ListItem><asp:ListItem Value="true">已付款</asp:ListItem></asp:RadioButtonList></td></tr>
</table>
<asp:GridView ID="griOrderDetails" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:BoundField DataField="ProName" HeaderText="品名" />
    <asp:BoundField DataField="ProCode" HeaderText="编码" />
    <asp:BoundField DataField="ItemNum" HeaderText="数量" />
    <asp:BoundField DataField="UnitPrice" HeaderText="单价" />
    <asp:BoundField DataField="FinalSum" HeaderText="小计" />
  </Columns>
</asp:GridView>
<table>
  <tr><td>配送方式：</td><td><asp:Label ID="lblDeliveryMode" runat="server" /></td><td>运费：</td><td><asp:Label ID="lblDeliveryFee" runat="server" /></td></tr>
  <tr><td>支付方式：</td><td><asp:Label ID="lblPayMode" runat="server" /> <asp:Label ID="lblIsPayByBank" runat="server" /></td><td>商品金额：</td><td><asp:Label ID="lblGoodsFee" runat="server" /></td></tr>
  <tr><td>订单总额：</td><td><asp:Label ID="lblTotalSum" runat="server" /></td><td>需要发票：</td><td><asp:Label ID="lblIsNeedBill" runat="server" /></td></tr>
  <tr><td>赠送积分：</td><td><asp:Label ID="lblPointsDonation" runat="server" /> <asp:Button ID="btnPointsDonation" runat="server" Text="赠送积分" OnClick="btnPointsDonation_Click" /></td><td>已发货：</td><td><asp:CheckBox ID="chkIsDeliveried" runat="server" /></td></tr>
  <tr><td>快递单号：</td><td><asp:TextBox ID="txtExpressId" runat="server" /></td><td>送货人：</td><td><input type="text" id="txtDeliveryManId" runat="server" /> <select id="ddlMemberList" runat="server"></select></td></tr>
  <tr><td>实收金额：</td><td><asp:TextBox ID="txtReceiveSum" runat="server" /><asp:RegularExpressionValidator ID="rev" runat="server" ControlToValidate="txtReceiveSum" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="金额格式不正确" /></td><td>送货时间：</td><td><input type="text" id="txtDeliveryTime" runat="server" /></td></tr>
  <tr><td>后台备注：</td><td colspan="3"><asp:TextBox ID="txtBackRemarks" runat="server" TextMode="MultiLine" /></td></tr>
</table>
<asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" />
<asp:Button ID="btnSendMail" runat="server" Text="发送订单邮件" OnClick="btnSendMail_Click" CausesValidation="false" />
<h4>会员与收货信息</h4>
<table>
  <tr><td>会员姓名：</td><td><asp:Label ID="lblMemberName" runat="server" /></td><td>会员帐号：</td><td><asp:Label ID="lblMemberId" runat="server" /></td></tr>
  <tr><td>收货人：</td><td><asp:Label ID="lblConsignee" runat="server" /></td><td>手机：</td><td><asp:Label ID="lblCellPhone" runat="server" /></td></tr>
  <tr><td>电话：</td><td><asp:Label ID="lblTelphone" runat="server" /></td><td>传真：</td><td><asp:Label ID="lblFax" runat="server" /></td></tr>
  <tr><td>Email：</td><td><asp:Label ID="lblEmail" runat="server" /></td><td>邮编：</td><td><asp:Label ID="lblZipCode" runat="server" /></td></tr>
  <tr><td>收货地址：</td><td><asp:Label ID="lblDeliveryAddress" runat="server" /></td><td>会员备注：</td><td><asp:Label ID="lblMemberRemarks" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
