<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_Config.aspx.cs" Inherits="MisaZo.Web.Admin._Config" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>网站配置</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<table>
  <tr><td>公司名称</td><td><asp:TextBox ID="txtcompanyName" runat="server" /></td></tr>
  <tr><td>网站标题</td><td><asp:TextBox ID="txttitle" runat="server" /></td></tr>
  <tr><td>地址</td><td><asp:TextBox ID="txtAddress" runat="server" /></td></tr>
  <tr><td>网站名称</td><td><asp:TextBox ID="txtsiteName" runat="server" /></td></tr>
  <tr><td>联系人</td><td><asp:TextBox ID="txtContact" runat="server" /></td></tr>
  <tr><td>网站域名</td><td><asp:TextBox ID="txtSiteDomain" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator11" runat="server" ControlToValidate="txtSiteDomain" ValidationExpression="[\w\-\.:/]+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>电话</td><td><asp:TextBox ID="txtTell" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator13" runat="server" ControlToValidate="txtTell" ValidationExpression="[\d\-]+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>备案号</td><td><asp:TextBox ID="txtSitePollCode" runat="server" /></td></tr>
  <tr><td>传真</td><td><asp:TextBox ID="txtFax" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator14" runat="server" ControlToValidate="txtFax" ValidationExpression="[\d\-]+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>邮箱</td><td><asp:TextBox ID="txtEmail" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator10" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>手机</td><td><asp:TextBox ID="txtCellPhone" runat="server" /> <asp:RegularExpressionValidator ID="revCellPhone" runat="server" ControlToValidate="txtCellPhone" ValidationExpression="\d{11}" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>内部统计编号</td><td><asp:TextBox ID="txtInnerStatisticNum" runat="server" /></td></tr>
  <tr><td>邮编</td><td><asp:TextBox ID="txtPostcode" runat="server" /> <asp:RegularExpressionValidator ID="revPostCode" runat="server" ControlToValidate="txtPostcode" ValidationExpression="\d{6}" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>版权信息</td><td><asp:TextBox ID="txtClientCopyRight" runat="server" /></td></tr>
  <tr><td>商品每行个数</td><td><asp:TextBox ID="txtProRowNum" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtProRowNum" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtProRowNum" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>分类名称长度</td><td><asp:TextBox ID="txtCategoryNameLength" runat="server" /> <asp:RegularExpressionValidator ID="revCategoryNameLength" runat="server" ControlToValidate="txtCategoryNameLength" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="txtCategoryNameLength" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>分类每行个数</td><td><asp:TextBox ID="txtCatRowNum" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtCatRowNum" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtCatRowNum" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>商品名称长度</td><td><asp:TextBox ID="txtProNameLength" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtProNameLength" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="txtProNameLength" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>留言最少字数</td><td><asp:TextBox ID="txtMessageBottomCharNum" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtMessageBottomCharNum" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtMessageBottomCharNum" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>商品每页个数</td><td><asp:TextBox ID="txtProPageSize" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtProPageSize" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="txtProPageSize" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>评论最少字数</td><td><asp:TextBox ID="txtCommentBottomCharNum" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator8" runat="server" ControlToValidate="txtCommentBottomCharNum" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtCommentBottomCharNum" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>分类每页个数</td><td><asp:TextBox ID="txtCatPageSize" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtCatPageSize" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator10" runat="server" ControlToValidate="txtCatPageSize" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>新闻显示条数</td><td><asp:TextBox ID="txtShowingNewsNum" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator9" runat="server" ControlToValidate="txtShowingNewsNum" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtShowingNewsNum" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>默认界面语言</td><td><asp:TextBox ID="txtDefaultUILanguage" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator7" runat="server" ControlToValidate="txtDefaultUILanguage" ValidationExpression="\w+" ErrorMessage="格式不正确" Display="Dynamic" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator11" runat="server" ControlToValidate="txtDefaultUILanguage" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>每积分等值人民币</td><td><asp:TextBox ID="txtEqualRMBValPerPoint" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator12" runat="server" ControlToValidate="txtEqualRMBValPerPoint" ValidationExpression="\d+(\.\d+)?" ErrorMessage="格式不正确" Display="Dynamic" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtEqualRMBValPerPoint" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>新闻标题长度</td><td><asp:TextBox ID="txtNewsTitleNum" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator15" runat="server" ControlToValidate="txtNewsTitleNum" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator12" runat="server" ControlToValidate="txtNewsTitleNum" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>品牌名称长度</td><td><asp:TextBox ID="txtBrandNameLength" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator16" runat="server" ControlToValidate="txtBrandNameLength" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator13" runat="server" ControlToValidate="txtBrandNameLength" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>QQ列表</td><td><asp:TextBox ID="txtQQList" runat="server" /></td></tr>
  <tr><td>MSN列表</td><td><asp:TextBox ID="txtMSNList" runat="server" /></td></tr>
  <tr><td>关键字</td><td><asp:TextBox ID="txtkeywords" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
  <tr><td>描述</td><td><asp:TextBox ID="txtdescription" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
  <tr><td>留言过滤词</td><td><asp:TextBox ID="txtMessageFilteringWords" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
  <tr><td>评论过滤词</td><td><asp:TextBox ID="txtCommentFilteringWords" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
  <tr><td>外部统计代码</td><td><asp:TextBox ID="txtOuterStatisticCode" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
  <tr><td>在线客服</td><td><asp:TextBox ID="txtOnlineChat" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
  <tr><td>网站Logo</td><td><input type="file" id="fileLogo" runat="server" /></td></tr>
  <tr><td>当前Logo</td><td><img id="imgOldLogo" runat="server" alt="" /></td></tr>
  <tr><td>网址图标</td><td><input type="file" id="fileUrlIconPicPath" runat="server" /></td></tr>
  <tr><td>当前图标</td><td><img id="imgOldUrlIconPicPath" runat="server" alt="" /></td></tr>
  <tr><td>网站公告</td><td><asp:TextBox ID="txtNotice" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" /></td></tr>
</table>
</form>
</body>
</html>