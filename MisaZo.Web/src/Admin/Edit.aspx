<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Edit.aspx.cs" Inherits="MisaZo.Web.Admin._Product_Edit" ValidateRequest="false" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改商品</title><script type="text/javascript" src="js/admin.js"></script></head>
<body>
<form id="form1" runat="server">
<h3>修改商品</h3>
<input type="hidden" id="hidVal" runat="server" />
<table>
  <tr><td>所属分类：</td><td><asp:DropDownList ID="ddlCategory" runat="server"></asp:DropDownList></td></tr>
  <tr><td>商品名称：</td><td><asp:TextBox ID="txtProName" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtProName" ErrorMessage="*" Display="Dynamic" /></td></tr>
  <tr><td>商品编号：</td><td><asp:TextBox ID="txtProCode" runat="server" /></td></tr>
  <tr><td>重量：</td><td><asp:TextBox ID="txtWeight" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="txtWeight" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="revWeight" runat="server" ControlToValidate="txtWeight" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>库存量：</td><td><asp:TextBox ID="txtStockNum" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtStockNum" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtStockNum" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>成本价：</td><td><asp:TextBox ID="txtCostPrice" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtCostPrice" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtCostPrice" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>市场价：</td><td><asp:TextBox ID="txtMarketPrice" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtMarketPrice" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>本店售价：</td><td><asp:TextBox ID="txtSpecialPrice" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtSpecialPrice" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtSpecialPrice" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>特价商品：</td><td><input type="checkbox" id="chkIsSpecial" runat="server" /></td></tr>
  <tr id="specialpricerow"><td>特价日期：</td><td><input type="text" id="txtStartTime" runat="server" /> 至 <input type="text" id="txtEndTime" runat="server" /></td></tr>
  <tr><td>积分消费额度：</td><td><asp:TextBox ID="txtPointCost" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="txtPointCost" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator8" runat="server" ControlToValidate="txtPointCost" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>积分赠送额度：</td><td><asp:TextBox ID="txtPointDonation" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtPointDonation" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>品牌：</td><td><input type="text" id="txtBrandName" runat="server" /> <select id="ddlBrand" runat="server" onclick="FillText(this,'txtBrandName')" onchange="FillText(this,'txtBrandName')"></select></td></tr>
  <tr><td>计量单位：</td><td><input type="text" id="txtProUnit" runat="server" /> <select id="ddlProUnit" runat="server" onclick="FillText(this,'txtProUnit')" onchange="FillText(this,'txtProUnit')"></select></td></tr>
  <tr><td>供应商：</td><td><input type="text" id="txtSupplier" runat="server" /> <select id="ddlSupplier" runat="server" onclick="FillText(this,'txtSupplier')" onchange="FillText(this,'txtSupplier')"></select></td></tr>
  <tr><td>销售量：</td><td><asp:Label ID="lblSellNumber" runat="server" /></td></tr>
  <tr><td>浏览次数：</td><td><asp:TextBox ID="txtClickNum" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="txtClickNum" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtClickNum" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>排序值：</td><td><asp:TextBox ID="txtSortingValue" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="*" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator7" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="*" Display="Dynamic" ValidationExpression="^\d+(\.\d+)?$" /></td></tr>
  <tr><td>上架：</td><td><input type="checkbox" id="chkIsPublished" runat="server" /></td></tr>
  <tr><td>新品：</td><td><input type="checkbox" id="chkIsNew" runat="server" /></td></tr>
  <tr><td>推荐：</td><td><input type="checkbox" id="chkIsRecommended" runat="server" /></td></tr>
  <tr><td>热门商品：</td><td><input type="checkbox" id="chkIsHot" runat="server" /></td></tr>
  <tr><td>轮播商品：</td><td><input type="checkbox" id="chkIsRolling" runat="server" /></td></tr>
  <tr><td>首页显示：</td><td><input type="checkbox" id="chkInDefaultPage" runat="server" /></td></tr>
  <tr><td>虚拟商品：</td><td><input type="checkbox" id="chkIsVirtual" runat="server" /></td></tr>
  <tr><td>赠品：</td><td><input type="checkbox" id="chkIsGift" runat="server" /></td></tr>
  <tr><td>浏览权限：</td><td><input type="checkbox" id="chkAll" runat="server" />所有人 <input type="checkbox" id="chkAllMember" runat="server" />所有会员 <asp:CheckBoxList ID="cblMemberRank" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal"></asp:CheckBoxList></td></tr>
  <tr><td>更换图片：</td><td><input type="checkbox" id="cbxAddPic" runat="server" /></td></tr>
  <tr><td>商品图片：</td><td><input type="file" id="fileBigPic" runat="server" /></td></tr>
  <tr><td>自动生成小图：</td><td><input type="checkbox" id="chkAutoSnapShot" runat="server" /></td></tr>
  <tr><td>小图：</td><td><input type="file" id="fileLittlePic" runat="server" /></td></tr>
  <tr><td>加水印：</td><td><asp:CheckBox ID="chkWaterMark" runat="server" /></td></tr>
  <tr><td>从商品复制自定义属性：</td><td><select id="ddlCopyCustomAttributes" runat="server" onchange="CopyCustomAttributes(this.value,'tbParent')"></select></td></tr>
  <tr><td>自定义属性：</td><td><table id="tbParent"></table><input type="button" value="添加属性" onclick="AddAttributeRow('tbParent','','')" /></td></tr>
  <tr><td>关键字：</td><td><asp:TextBox ID="txtKeyWords" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtKeyWords" ErrorMessage="*" Display="Dynamic" /></td></tr>
  <tr><td>备注：</td><td><asp:TextBox ID="txtRemarks" runat="server" /></td></tr>
  <tr><td>商品描述：</td><td><FCKeditorV2:FCKeditor ID="txtDescription" runat="server" /></td></tr>
  <tr><td>添加时间：</td><td><asp:Label ID="lblAddingTime" runat="server" /></td></tr>
  <tr><td>修改时间：</td><td><asp:Label ID="lblAlteringTime" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnEdit" runat="server" Text="修改" OnClick="btnEdit_Click" /></td></tr>
  <tr><td></td><td><asp:ValidationSummary ID="ValidationSummary1" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
