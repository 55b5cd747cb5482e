<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_CreateHtml.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_CreateHtml" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>生成静态页面</title></head>
<body>
<form id="form1" runat="server">
<h3>生成静态页面</h3>
<p><asp:CheckBox ID="chkRefresh" runat="server" Text="覆盖已生成的文件" /></p>
<h4>首页</h4>
<p><asp:Button ID="btnCreateIndexHtml" runat="server" Text="生成首页" OnClick="btnCreateIndexHtml_Click" /></p>
<h4>商品列表</h4>
<p>添加时间 <input type="text" id="txtProductListStartTime" runat="server" /> 至 <input type="text" id="txtProductListEndTime" runat="server" />
<asp:Button ID="btnCreateProductListHtml" runat="server" Text="按时间生成" OnClick="btnCreateProductListHtml_Click" />
<asp:Button ID="btnGenAllProductList" runat="server" Text="生成全部" OnClick="btnGenAllProductList_Click" /></p>
<p><asp:ListBox ID="lbCatList" runat="server" SelectionMode="Multiple" Rows="8" />
<asp:Button ID="btnGenProListHtmlFile" runat="server" Text="生成所选分类" OnClick="btnGenProListHtmlFile_Click" /></p>
<h4>商品详细</h4>
<p>添加时间 <input type="text" id="txtProductDetailsStartTime" runat="server" /> 至 <input type="text" id="txtProductDetailsEndTime" runat="server" />
<asp:Button ID="btnCreateProductDetailsHtml" runat="server" Text="按时间生成" OnClick="btnCreateProductDetailsHtml_Click" />
<asp:Button ID="btnGenAllProDetails" runat="server" Text="生成全部" OnClick="btnGenAllProDetails_Click" /></p>
<p>编号 <input type="text" id="txtProDetailsStartId" runat="server" /> 至 <input type="text" id="txtProDetailsEndId" runat="server" />
<asp:Button ID="btnGenProDetailsByIdRange" runat="server" Text="按编号生成" OnClick="btnGenProDetailsByIdRange_Click" /></p>
<h4>帮助</h4>
<p>添加时间 <input type="text" id="txtHelpStartTime" runat="server" /> 至 <input type="text" id="txtHelpEndTime" runat="server" />
<asp:Button ID="btnCreateHelpHtml" runat="server" Text="按时间生成" OnClick="btnCreateHelpHtml_Click" />
<asp:Button ID="btnGenAllHelp" runat="server" Text="生成全部" OnClick="btnGenAllHelp_Click" /></p>
<p>编号 <input type="text" id="txtHelpStartId" runat="server" /> 至 <input type="text" id="txtHelpEndId" runat="server" />
<asp:Button ID="btnGenHelpByIdRange" runat="server" Text="按编号生成" OnClick="btnGenHelpByIdRange_Click" /></p>
<h4>扩展内容</h4>
<p>添加时间 <input type="text" id="txtNavStartTime" runat="server" /> 至 <input type="text" id="txtNavEndTime" runat="server" />
<asp:Button ID="btnCreatNavHtml" runat="server" Text="按时间生成" OnClick="btnCreatNavHtml_Click" />
<asp:Button ID="btnGenAllNav" runat="server" Text="生成全部" OnClick="btnGenAllNav_Click" /></p>
<p>编号 <input type="text" id="txtNavStartId" runat="server" /> 至 <input type="text" id="txtNavEndId" runat="server" />
<asp:Button ID="btnNavGenByIdRange" runat="server" Text="按编号生成" OnClick="btnNavGenByIdRange_Click" /></p>
<h4>新闻</h4>
<p>添加时间 <input type="text" id="txtNewsStartTime" runat="server" /> 至 <input type="text" id="txtNewsEndTime" runat="server" />
<asp:Button ID="btnCreateNewsHtml" runat="server" Text="按时间生成" OnClick="Button3_Click" />
<asp:Button ID="btnGenAllNews" runat="server" Text="生成全部" OnClick="btnGenAllNews_Click" /></p>
<p>编号 <input type="text" id="txtNewsStartId" runat="server" /> 至 <input type="text" id="txtNewsEndId" runat="server" />
<asp:Button ID="btnNewsGenByIdRange" runat="server" Text="按编号生成" OnClick="btnNewsGenByIdRange_Click" /></p>
</form>
</body>
</html>
