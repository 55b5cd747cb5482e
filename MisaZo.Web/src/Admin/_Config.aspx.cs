/*
 * Shows and saves the site-wide configuration. BindData copies the first row of the config query
 * into one text box per column, and it puts the icon and logo URLs both into preview images and
 * into view state. The add button rebuilds a Config entity from those boxes, parsing the numeric
 * fields to short and the point value to decimal. It resolves both pictures through
 * GetLogoPicPath, saves under the operator's language and then asks the global cache for the
 * Config entry again. The view state keys written in BindData are the ones GetLogoPicPath reads
 * back, so a picture that is not re-uploaded keeps its old URL.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class _Config : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Unlike the article edit pages, base.Page_Load is called on every request, postback
            // or not, once the SystemConfigManage requirement is set.
            IsNeedCheckRights = true;
            BrowerRightsIntValue = (int)AdminRights.SystemConfigManage;
            base.Page_Load(sender, e);
        }
        protected override void BindData()
        {
            MisaZo.Entity.Config _configEntity = new MisaZo.Entity.Config();
            // ColumnList "*" asks for every column; only the first row returned is used, and an
            // empty result leaves every box as it was.
            _configEntity.ColumnList = "*";
            DataSet ds = MisaZo.Logic.Shop.GetConfig(_configEntity);
            // The DataSet is disposed however the binding ends, and the null check keeps the
            // cleanup itself from throwing when no DataSet came back.
            try
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    txtAddress.Text = dr["Address"].ToString();
                    txtCategoryNameLength.Text = dr["CategoryNameLength"].ToString();
                    txtCatPageSize.Text = dr["CatPageSize"].ToString();
                    txtCatRowNum.Text = dr["CatRowNum"].ToString();
                    txtCellPhone.Text = dr["CellPhone"].ToString();
                    txtClientCopyRight.Text = dr["ClientCopyRight"].ToString();
                    txtCommentBottomCharNum.Text = dr["CommentBottomCharNum"].ToString();
                    txtCommentFilteringWords.Text = dr["CommentFilteringWords"].ToString();
                    txtcompanyName.Text = dr["companyName"].ToString();
                    txtContact.Text = dr["Contact"].ToString();
                    txtDefaultUILanguage.Text = dr["DefaultUILanguage"].ToString();
                    txtdescription.Text = dr["description"].ToString();
                    txtEmail.Text = dr["Email"].ToString();
                    txtEqualRMBValPerPoint.Text = dr["EqualRMBValPerPoint"].ToString();
                    txtFax.Text = dr["Fax"].ToString();
                    txtInnerStatisticNum.Text = dr["InnerStatisticNum"].ToString();
                    txtkeywords.Text = dr["keywords"].ToString();
                    txtMessageBottomCharNum.Text = dr["MessageBottomCharNum"].ToString();
                    txtMessageFilteringWords.Text = dr["MessageFilteringWords"].ToString();
                    txtMSNList.Text = dr["MSNList"].ToString();
                    txtNotice.Text = dr["Notice"].ToString();
                    txtOnlineChat.Text = dr["OnlineChat"].ToString();
                    txtOuterStatisticCode.Text = dr["OuterStatisticCode"].ToString();
                    txtPostcode.Text = dr["Postcode"].ToString();
                    txtProNameLength.Text = dr["ProNameLength"].ToString();
                    txtProPageSize.Text = dr["ProPageSize"].ToString();
                    txtProRowNum.Text = dr["ProRowNum"].ToString();
                    txtQQList.Text = dr["QQList"].ToString();
                    txtShowingNewsNum.Text = dr["ShowingNewsNum"].ToString();
                    txtSiteDomain.Text = dr["SiteDomain"].ToString();
                    txtsiteName.Text = dr["siteName"].ToString();
                    txtSitePollCode.Text = dr["SitePollCode"].ToString();
                    txtNewsTitleNum.Text = dr["NewsTitleNum"].ToString();
                    txtBrandNameLength.Text = dr["BrandNameLength"].ToString();
                    txtTell.Text = dr["Tell"].ToString();
                    txttitle.Text = dr["title"].ToString();

                    // Each picture URL is stored twice: in the img tag for display, and in view
                    // state because a file input does not keep its value across a postback and
                    // GetLogoPicPath falls back to this stored URL.
                    imgOldUrlIconPicPath.Src = dr["UrlIconPicPath"].ToString();
                    ViewState["UrlIconPicPath"] = dr["UrlIconPicPath"].ToString();

                    imgOldLogo.Src = dr["Logo"].ToString();
                    ViewState["Logo"] = dr["Logo"].ToString();
                }
            }
            finally 
            {
                if(ds!=null)
                    ds.Dispose();
            }
        }
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // IsValid reflects the page's validators; if any of them fails, nothing is saved and
            // only the error alert is shown.
            if (Page.IsValid)
            {
                MisaZo.Entity.Config _configEntity = new MisaZo.Entity.Config();
                _configEntity.Address = txtAddress.Text.Trim();
                // The length, page-size, row and count settings all go through ChangeStrToShort,
                // so they are handled as short values.
                _configEntity.CategoryNameLength = txtCategoryNameLength.Text.Trim().ChangeStrToShort();
                _configEntity.CatPageSize = txtCatPageSize.Text.Trim().ChangeStrToShort();
                _configEntity.CatRowNum = txtCatRowNum.Text.Trim().ChangeStrToShort();
                _configEntity.CellPhone = txtCellPhone.Text.Trim();
                _configEntity.ClientCopyRight = txtClientCopyRight.Text.Trim();
                _configEntity.CommentBottomCharNum = txtCommentBottomCharNum.Text.Trim().ChangeStrToShort();
                _configEntity.CommentFilteringWords = txtCommentFilteringWords.Text.Trim();
                _configEntity.companyName = txtcompanyName.Text.Trim();
                _configEntity.Contact = txtContact.Text.Trim();
                _configEntity.DefaultUILanguage = txtDefaultUILanguage.Text.Trim();
                _configEntity.description = txtdescription.Text.Trim();
                _configEntity.Email = txtEmail.Text.Trim();
                // EqualRMBValPerPoint is the one decimal setting and is parsed by
                // ChangeStrToDecimal from the page's class hierarchy, not by a string extension.
                _configEntity.EqualRMBValPerPoint = ChangeStrToDecimal(txtEqualRMBValPerPoint.Text.Trim());
                _configEntity.Fax = txtFax.Text.Trim();
                _configEntity.InnerStatisticNum = txtInnerStatisticNum.Text.Trim();
                _configEntity.keywords = txtkeywords.Text.Trim();
                // Languages is not on the form; it is the current operator's language, so the row
                // saved is the one for that language, and the same value is reused for the cache
                // call below.
                _configEntity.Languages = ReadOperatorCurrLanguage();
                _configEntity.MessageBottomCharNum = txtMessageBottomCharNum.Text.Trim().ChangeStrToShort();
                _configEntity.MessageFilteringWords = txtMessageFilteringWords.Text.Trim();
                _configEntity.MSNList = txtMSNList.Text.Trim();
                _configEntity.Notice = txtNotice.Text.Trim();
                _configEntity.OnlineChat = txtOnlineChat.Text.Trim();
                _configEntity.OuterStatisticCode = txtOuterStatisticCode.Text.Trim();
                _configEntity.Postcode = txtPostcode.Text.Trim();
                _configEntity.ProNameLength = txtProNameLength.Text.Trim().ChangeStrToShort();
                _configEntity.ProPageSize = txtProPageSize.Text.Trim().ChangeStrToShort();
                _configEntity.ProRowNum = txtProRowNum.Text.Trim().ChangeStrToShort();
                _configEntity.QQList = txtQQList.Text.Trim();
                _configEntity.ShowingNewsNum = txtShowingNewsNum.Text.Trim().ChangeStrToShort();
                _configEntity.SiteDomain = txtSiteDomain.Text.Trim();
                _configEntity.siteName = txtsiteName.Text.Trim();
                _configEntity.SitePollCode = txtSitePollCode.Text.Trim();
                _configEntity.Tell = txtTell.Text.Trim();
                _configEntity.title = txttitle.Text.Trim();
                _configEntity.NewsTitleNum = txtNewsTitleNum.Text.ChangeStrToShort();
                _configEntity.BrandNameLength = txtBrandNameLength.Text.ChangeStrToShort();
                // Each picture is resolved on its own, with its own file input, view state key and
                // preview image; the key strings must match the ones written in BindData.
                _configEntity.UrlIconPicPath = GetLogoPicPath(fileUrlIconPicPath, "UrlIconPicPath", imgOldUrlIconPicPath);
                _configEntity.Logo = GetLogoPicPath(fileLogo, "Logo", imgOldLogo);
                EditAlert(MisaZo.Logic.Shop.EditConfig(_configEntity), null);
                // The cache call comes after EditConfig and uses the same Languages value with its
                // third argument set to true, so the Config entry for that language is requested
                // only after the save has been attempted.
                MisaZo.Config.Global.GetCachedData("Config", _configEntity.Languages, true);
            }
            else
            {
                Alert(-1, "输入非法，请检查！");
            }
        }
        /// <summary>
        /// 生成图片的URL地址
        /// </summary>
        /// <param name="file">当前文件控件</param>
        /// <param name="viewStateKeyName">当前文件控件在viewstate中存储的图片URL地址的键名</param>
        /// <param name="htmlImg">当前文件控件需要显示图片的img控件</param>
        private string GetLogoPicPath(HtmlInputFile file, string viewStateKeyName, HtmlImage htmlImg)
        {
            string _returnStr = string.Empty;
            // A new upload counts only when a file was posted with at least one byte; an empty
            // file input falls through to the stored URL.
            if (file.PostedFile != null && file.PostedFile.ContentLength > 0)
            {
                // GetOriPicUrl turns the posted file and GlobalFolder into the returned URL, and
                // the preview image is pointed at that URL so the page shows the new picture after
                // the postback.
                _returnStr = GetOriPicUrl(file.PostedFile, GlobalFolder);
                htmlImg.Src = _returnStr;
                return _returnStr;
            }
            else
            {
                // Without an upload, the URL that BindData kept under this key is returned. For
                // example, saving with only a new logo chosen keeps the icon's old URL and
                // replaces the logo's. If the key was never set, the result is an empty string.
                if (ViewState[viewStateKeyName] != null)
                {
                    return ViewState[viewStateKeyName].ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
        }
    }
}
