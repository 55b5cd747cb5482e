<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ConfigController.aspx.cs" Inherits="MisaZo.Web.Admin._ConfigController" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>功能开关</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>IsAutoUpdating</td><td><asp:CheckBox ID="chkIsAutoUpdating" runat="server" /></td></tr>
  <tr><td>IsMustVerify</td><td><asp:CheckBox ID="chkIsMustVerify" runat="server" /></td></tr>
  <tr><td>IsNeedEnroll</td><td><asp:CheckBox ID="chkIsNeedEnroll" runat="server" /></td></tr>
  <tr><td>IsShowShopNotice</td><td><asp:CheckBox ID="chkIsShowShopNotice" runat="server" /></td></tr>
  <tr><td>IsMagazineSubscribeOpen</td><td><asp:CheckBox ID="chkIsMagazineSubscribeOpen" runat="server" /></td></tr>
  <tr><td>SubscribeConfirm</td><td><asp:CheckBox ID="chkSubscribeConfirm" runat="server" /></td></tr>
  <tr><td>UnsubscribeConfirmOpen</td><td><asp:CheckBox ID="chkUnsubscribeConfirmOpen" runat="server" /></td></tr>
  <tr><td>UnsubscribeType</td><td><asp:CheckBox ID="chkUnsubscribeType" runat="server" /></td></tr>
  <tr><td>VoteSystemOpen</td><td><asp:CheckBox ID="chkVoteSystemOpen" runat="server" /></td></tr>
  <tr><td>InvoiceOpen</td><td><asp:CheckBox ID="chkInvoiceOpen" runat="server" /></td></tr>
  <tr><td>ReceivingTime</td><td><asp:CheckBox ID="chkReceivingTime" runat="server" /></td></tr>
  <tr><td>UserUpgradeOpen</td><td><asp:CheckBox ID="chkUserUpgradeOpen" runat="server" /></td></tr>
  <tr><td>CouponOpen</td><td><asp:CheckBox ID="chkCouponOpen" runat="server" /></td></tr>
  <tr><td>PointConversionOpen</td><td><asp:CheckBox ID="chkPointConversionOpen" runat="server" /></td></tr>
  <tr><td>DepositsConversionOpen</td><td><asp:CheckBox ID="chkDepositsConversionOpen" runat="server" /></td></tr>
  <tr><td>UserPaymentOpen</td><td><asp:CheckBox ID="chkUserPaymentOpen" runat="server" /></td></tr>
  <tr><td>UIRightClickOpen</td><td><asp:CheckBox ID="chkUIRightClickOpen" runat="server" /></td></tr>
  <tr><td>LoginMistakeLimitsOpen</td><td><asp:CheckBox ID="chkLoginMistakeLimitsOpen" runat="server" /></td></tr>
  <tr><td>FriendsLinkOpen</td><td><asp:CheckBox ID="chkFriendsLinkOpen" runat="server" /></td></tr>
  <tr><td>TransferToShopPageOpen</td><td><asp:CheckBox ID="chkTransferToShopPageOpen" runat="server" /></td></tr>
  <tr><td>MemberUpgradePattern</td><td><asp:CheckBox ID="chkMemberUpgradePattern" runat="server" /></td></tr>
  <tr><td>CommentOpen</td><td><asp:CheckBox ID="chkCommentOpen" runat="server" /></td></tr>
  <tr><td>IsSiteOpen</td><td><asp:CheckBox ID="chkIsSiteOpen" runat="server" /></td></tr>
  <tr><td>MessageLeavingOpen</td><td><asp:CheckBox ID="chkMessageLeavingOpen" runat="server" /></td></tr>
  <tr><td>IsRecommendOpen</td><td><asp:CheckBox ID="chkIsRecommendOpen" runat="server" /></td></tr>
  <tr><td>IsPromotionOpen</td><td><asp:CheckBox ID="chkIsPromotionOpen" runat="server" /></td></tr>
  <tr><td>推荐赠送积分</td><td><asp:TextBox ID="txtRecommendedPointNum" runat="server" /> <asp:RegularExpressionValidator ID="revRecommendPoints" runat="server" ControlToValidate="txtRecommendedPointNum" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>推广赠送积分</td><td><asp:TextBox ID="txtPromotionPointNum" runat="server" /> <asp:RegularExpressionValidator ID="revPopulatePoints" runat="server" ControlToValidate="txtPromotionPointNum" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>付款期限(天)</td><td><asp:TextBox ID="txtUserPaymentTime" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtUserPaymentTime" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtUserPaymentTime" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>收货地址上限</td><td><asp:TextBox ID="txtReceivingAddCeiling" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtReceivingAddCeiling" ErrorMessage="必填" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtReceivingAddCeiling" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>关闭原因</td><td><asp:TextBox ID="txtCloseReason" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnEdit" runat="server" Text="保存" OnClick="btnEdit_Click" /></td></tr>
</table>
</form>
</body>
</html>