<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ConfigController.aspx.cs" Inherits="MisaZo.Web.Admin._ConfigController" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>功能开关</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>开启网站</td><td><asp:CheckBox ID="chkIsSiteOpen" runat="server" /></td></tr>
  <tr><td>网站关闭原因</td><td><asp:TextBox ID="txtCloseReason" runat="server" /></td></tr>
  <tr><td>开启商店通知</td><td><asp:CheckBox ID="chkIsShowShopNotice" runat="server" /></td></tr>
  <tr><td>开启界面右键菜单</td><td><asp:CheckBox ID="chkUIRightClickOpen" runat="server" /></td></tr>
  <tr><td>开启登录错误限制</td><td><asp:CheckBox ID="chkLoginMistakeLimitsOpen" runat="server" /></td></tr>
  <tr><td>开通会员前须验证Email</td><td><asp:CheckBox ID="chkIsMustVerify" runat="server" /></td></tr>
  <tr><td>新会员注册须填写推荐人</td><td><asp:CheckBox ID="chkIsNeedEnroll" runat="server" /></td></tr>
  <tr><td>开启推荐人一次性赠送积分</td><td><asp:CheckBox ID="chkIsRecommendOpen" runat="server" /></td></tr>
  <tr><td>推荐人一次赠送积分数</td><td><asp:TextBox ID="txtRecommendedPointNum" runat="server" /> <asp:RegularExpressionValidator ID="revRecommendPoints" runat="server" ControlToValidate="txtRecommendedPointNum" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>开启推广积分分成</td><td><asp:CheckBox ID="chkIsPromotionOpen" runat="server" /></td></tr>
  <tr><td>推广每多少元换一个积分</td><td><asp:TextBox ID="txtPromotionPointNum" runat="server" /> <asp:RegularExpressionValidator ID="revPopulatePoints" runat="server" ControlToValidate="txtPromotionPointNum" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>启用会员升级</td><td><asp:CheckBox ID="chkUserUpgradeOpen" runat="server" /></td></tr>
  <tr><td>会员按消费金额升级(不选按积分)</td><td><asp:CheckBox ID="chkMemberUpgradePattern" runat="server" /></td></tr>
  <tr><td>积分自动更新会员等级</td><td><asp:CheckBox ID="chkIsAutoUpdating" runat="server" /></td></tr>
  <tr><td>启用积分兑换</td><td><asp:CheckBox ID="chkPointConversionOpen" runat="server" /></td></tr>
  <tr><td>启用预存款</td><td><asp:CheckBox ID="chkDepositsConversionOpen" runat="server" /></td></tr>
  <tr><td>启用优惠券</td><td><asp:CheckBox ID="chkCouponOpen" runat="server" /></td></tr>
  <tr><td>开启发票</td><td><asp:CheckBox ID="chkInvoiceOpen" runat="server" /></td></tr>
  <tr><td>开启恶意订单自动关闭</td><td><asp:CheckBox ID="chkUserPaymentOpen" runat="server" /></td></tr>
  <tr><td>余额支付限制时间(分钟)</td><td><asp:TextBox ID="txtUserPaymentTime" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtUserPaymentTime" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtUserPaymentTime" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>开启固定收货时间段</td><td><asp:CheckBox ID="chkReceivingTime" runat="server" /></td></tr>
  <tr><td>收货地址保存数量上限</td><td><asp:TextBox ID="txtReceivingAddCeiling" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtReceivingAddCeiling" ErrorMessage="必填" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtReceivingAddCeiling" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>购物后转到购物页面</td><td><asp:CheckBox ID="chkTransferToShopPageOpen" runat="server" /></td></tr>
  <tr><td>开启商品评论</td><td><asp:CheckBox ID="chkCommentOpen" runat="server" /></td></tr>
  <tr><td>开启网站留言</td><td><asp:CheckBox ID="chkMessageLeavingOpen" runat="server" /></td></tr>
  <tr><td>开启友情链接</td><td><asp:CheckBox ID="chkFriendsLinkOpen" runat="server" /></td></tr>
  <tr><td>开启投票调查</td><td><asp:CheckBox ID="chkVoteSystemOpen" runat="server" /></td></tr>
  <tr><td>开启订阅申请</td><td><asp:CheckBox ID="chkIsMagazineSubscribeOpen" runat="server" /></td></tr>
  <tr><td>订阅申请须人工核实</td><td><asp:CheckBox ID="chkSubscribeConfirm" runat="server" /></td></tr>
  <tr><td>开启退订申请</td><td><asp:CheckBox ID="chkUnsubscribeConfirmOpen" runat="server" /></td></tr>
  <tr><td>退订申请须人工核实</td><td><asp:CheckBox ID="chkUnsubscribeType" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnEdit" runat="server" Text="保存" OnClick="btnEdit_Click" /></td></tr>
</table>
</form>
</body>
</html>