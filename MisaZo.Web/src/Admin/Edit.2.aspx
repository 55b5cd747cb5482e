<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Edit.2.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_Member_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改会员</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>会员帐号：</td><td><asp:Label ID="lblMemberId" runat="server" /></td></tr>
  <tr><td>姓名：</td><td><asp:Label ID="lblFullName" runat="server" /></td></tr>
  <tr><td>密码：</td><td><asp:Label ID="lblPassword" runat="server" /></td></tr>
  <tr><td>密码提示问题：</td><td><asp:Label ID="lblPwdHint" runat="server" /></td></tr>
  <tr><td>密码提示答案：</td><td><asp:Label ID="lblPwdHintAnswer" runat="server" /></td></tr>
  <tr><td>新密码：</td><td><asp:TextBox ID="txtPwd" runat="server" TextMode="Password" /></td></tr>
  <tr><td>电话：</td><td><asp:Label ID="lblTelephone" runat="server" /></td></tr>
  <tr><td>手机：</td><td><asp:Label ID="lblCellPhone" runat="server" /></td></tr>
  <tr><td>确认新密码：</td><td><asp:TextBox ID="txtRePwd" runat="server" TextMode="Password" /><asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="txtRePwd" ControlToCompare="txtPwd" ErrorMessage="两次密码不一致" /></td></tr>
  <tr><td>传真：</td><td><asp:Label ID="lblFax" runat="server" /></td></tr>
  <tr><td>Email：</td><td><asp:Label ID="lblEmail" runat="server" /></td></tr>
  <tr><td>地区：</td><td><asp:Label ID="lblOrigin" runat="server" /></td></tr>
  <tr><td>性别：</td><td><asp:Label ID="lblSex" runat="server" /></td></tr>
  <tr><td>邮编：</td><td><asp:Label ID="lblZipCode" runat="server" /></td></tr>
  <tr><td>生日：</td><td><asp:Label ID="lblBrithday" runat="server" /></td></tr>
  <tr><td>地址：</td><td><asp:Label ID="lblAddress" runat="server" /></td></tr>
  <tr><td>QQ：</td><td><asp:Label ID="lblQQ" runat="server" /></td></tr>
  <tr><td>MSN：</td><td><asp:Label ID="lblMsn" runat="server" /></td></tr>
  <tr><td>其他联系方式：</td><td><asp:Label ID="lblOtherContactMethod" runat="server" /></td></tr>
  <tr><td>公司名称：</td><td><asp:Label ID="lblCompanyName" runat="server" /></td></tr>
  <tr><td>公司联系方式：</td><td><asp:Label ID="lblFirmContactMethod" runat="server" /></td></tr>
  <tr><td>修改时间：</td><td><asp:Label ID="lblAlteringTime" runat="server" /></td></tr>
  <tr><td>最后登录时间：</td><td><asp:Label ID="lblLastLogingTime" runat="server" /></td></tr>
  <tr><td>登录次数：</td><td><asp:Label ID="lblLoginNum" runat="server" /></td></tr>
  <tr><td>消费总额：</td><td><asp:Label ID="lblTotalConsumingSum" runat="server" /></td></tr>
  <tr><td>积分：</td><td><asp:TextBox ID="txtPointNum" runat="server" /><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtPointNum" ValidationExpression="^\d+$" ErrorMessage="积分须为整数" /></td></tr>
  <tr><td>帐户余额：</td><td><asp:TextBox ID="txtAccountBalance" runat="server" /><asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtAccountBalance" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="金额格式不正确" /></td></tr>
  <tr><td>会员等级：</td><td><asp:Label ID="lblRankId" runat="server" /></td></tr>
  <tr><td>修改等级：</td><td><asp:DropDownList ID="ddlRankId" runat="server"></asp:DropDownList></td></tr>
  <tr><td>注册IP：</td><td><asp:Label ID="lblRegIP" runat="server" /></td></tr>
  <tr><td>推荐人：</td><td><asp:Label ID="lblRecommendManId" runat="server" /></td></tr>
  <tr><td>已验证：</td><td><asp:DropDownList ID="ddlIsVerified" runat="server"><asp:ListItem Value="true">是</asp:ListItem><asp:ListItem Value="false">否</asp:ListItem></asp:DropDownList></td></tr>
  <tr><td>禁用：</td><td><asp:DropDownList ID="ddlIsBanned" runat="server"><asp:ListItem Value="true">是</asp:ListItem><asp:ListItem Value="false">否</asp:ListItem></asp:DropDownList></td></tr>
  <tr><td>禁用开始时间：</td><td><input type="text" id="txtBanTime" runat="server" /></td></tr>
  <tr><td>禁用天数：</td><td><asp:TextBox ID="txtBanPeriod" runat="server" /><asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtBanPeriod" ValidationExpression="^\d*$" ErrorMessage="天数须为整数" /></td></tr>
  <tr><td>注册时间：</td><td><asp:Label ID="lblAddingTime" runat="server" /></td></tr>
  <tr><td>备注：</td><td><asp:TextBox ID="txtBackRemarks" runat="server" TextMode="MultiLine" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnEdit" runat="server" Text="修改" OnClick="btnEdit_Click" /></td></tr>
</table>
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
</form>
</body>
</html>
