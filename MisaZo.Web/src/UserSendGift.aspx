<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserSendGift.aspx.cs" Inherits="MisaZo.Web.UserSendGift" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server"><title>赠送礼品</title></head>
<body>
<form id="form1" runat="server">
<h2>订单 <asp:Label ID="lblOrderId" runat="server" /> 的赠品</h2>
<asp:GridView ID="griOrderInfo" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:BoundField DataField="ProName" HeaderText="商品" />
    <asp:BoundField DataField="ItemNum" HeaderText="数量" />
    <asp:BoundField DataField="GiftName" HeaderText="赠品" />
  </Columns>
</asp:GridView>
<asp:Button ID="btnSendGift" runat="server" Text="赠送" OnClick="btnSendGift_Click" />
</form>
</body>
</html>
