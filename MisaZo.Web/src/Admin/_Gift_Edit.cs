/*
 * Admin page that edits a stored product or gift. BindData first fills the category, brand, unit,
 * supplier and copy-attribute lists through FetchData. It then loads the row named by the "autoid"
 * page parameter into the controls and keeps its picture paths and sell count in ViewState. On
 * save, btnEdit_Click calls HandlePic to settle the big and small picture paths, builds a Product
 * from the controls, and saves it with Shop.EditProduct. HandlePic either reuses the paths kept in
 * ViewState or stores new uploads, with optional auto-resizing and watermarking. For that reason
 * BindData must have run on an earlier request before an edit that keeps the old pictures.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using MisaZo.Common;
using MisaZo.Config;
using MisaZo.Logic;
using MisaZo.Entity;

using System.IO;
using MisaZo.Web.UI;
using MisaZo.Web;
using FredCK.FCKeditorV2;

namespace MisaZo.Web.Admin
{
    public class _Gift_Edit : BackPageParent
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected DropDownList ddlCategory;
        protected HtmlInputHidden hidVal;
        protected TextBox txtProName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtProCode;
        protected TextBox txtWeight;
        protected RequiredFieldValidator RequiredFieldValidator8;
        protected RegularExpressionValidator revWeight;
        protected TextBox txtStockNum;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox txtCostPrice;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected TextBox txtMarketPrice;
        protected RegularExpressionValidator RegularExpressionValidator5;
        protected TextBox txtSpecialPrice;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected HtmlInputText txtBrandName;
        protected HtmlSelect ddlBrand;
        protected HtmlInputText txtProUnit;
        protected HtmlSelect ddlProUnit;
        protected HtmlInputText txtSupplier;
        protected HtmlSelect ddlSupplier;
        protected TextBox txtPointCost;
        protected RequiredFieldValidator RequiredFieldValidator7;
        protected RegularExpressionValidator RegularExpressionValidator8;
        protected Label lblSellNumber;
        protected TextBox txtClickNum;
        protected RequiredFieldValidator RequiredFieldValidator9;
        protected RegularExpressionValidator RegularExpressionValidator4;
        protected TextBox txtSortingValue;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected RegularExpressionValidator RegularExpressionValidator7;
        protected Label lblAddingTime;
        protected Label lblAlteringTime;
        protected HtmlInputCheckBox chkWaterMark;
        protected HtmlInputCheckBox cbxAddPic;
        protected HtmlInputCheckBox chkAutoSnapShot;
        protected HtmlInputFile fileBigPic;
        protected HtmlInputFile fileLittlePic;
        protected HtmlInputCheckBox chkIsPublished;
        protected HtmlInputCheckBox chkIsVirtual;
        protected HtmlInputCheckBox chkIsProduct;
        protected HtmlSelect ddlCopyCustomAttributes;
        protected TextBox txtKeyWords;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox txtRemarks;
        protected FCKeditor txtDescription;
        protected Button btnEdit;
        protected ValidationSummary ValidationSummary1;

        /// <summary>
        /// Filled from the row's CostomAttribute column in BindData and passed to the client script
        /// CopyCustomAttributes; the value is not kept across postbacks.
        /// </summary>
        protected string CustomAttributes = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            // The rights value must be set before base.Page_Load, where the rights check runs.
            BrowerRightsIntValue = 64;
            base.Page_Load(sender, e);
        }

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            string languages = ReadOperatorCurrLanguage();
            // PageParamReadErrorParams is the base page's marker for a parameter that could not be
            // read; any other value is treated as the record id.
            int autoId =  GetPageParamsAndToInt("AutoId");

            if (autoId != PageParamReadErrorParams)
            {
                #region 处理数据
                Product P = new Product();
                string bigPicUrl = string.Empty;
                string smallPicUrl = string.Empty;

                // HandlePic shows its own alert before it returns false, so a failed picture step
                // just skips the save without a further message.
                if (HandlePic(out bigPicUrl, out smallPicUrl, ReadOperatorCurrLanguage()))
                {
                    P.AutoId = autoId;
                    P.BigPicPath = bigPicUrl;//BigPicPath
                    P.BrandId = Util.ChangeStrToInt(ddlBrand.Items[ddlBrand.SelectedIndex].Value.Trim());
                    P.BrowseRights = "everyone"; P.ClickNum = BackPageParent.ChangeStrToInt(txtClickNum.Text.Trim());
                    // The custom attributes are taken from the hidden field hidVal, not from
                    // CustomAttributes, which is empty on a postback.
                    P.CostomAttribute = hidVal.Value.Trim();
                    P.CostPrice = ChangeStrToDecimal(txtCostPrice.Text.Trim());
                    P.Description = txtDescription.Value.Trim();
                    // Discount, the display flags, points donation and related products are reset
                    // to fixed values on every edit, so values set elsewhere are overwritten here.
                    P.Discount = 100;
                    // A record counts as a gift unless the "is product" box is checked.
                    P.IsGift = !chkIsProduct.Checked;
                    P.InDefaultPage = true;
                    P.IsHot = true;
                    P.IsNew = true;
                    P.IsPublished = chkIsPublished.Checked;
                    P.IsRecommended = false;
                    P.IsRolling = false;
                    P.IsSpecial = true;
                    P.IsVirtual = chkIsVirtual.Checked;
                    P.KeyWords = txtKeyWords.Text.Trim();
                    P.Weight = ChangeStrToDecimal(txtWeight.Text.Trim());
                    P.Languages = ReadOperatorCurrLanguage();
                    P.MarketPrice = ChangeStrToDecimal(txtMarketPrice.Text.Trim());
                    // The text "选择商品分类" is the list's placeholder entry. This check runs after
                    // HandlePic, so new uploads have already been stored when it stops the edit.
                    if (ddlCategory.Items[ddlCategory.SelectedIndex].Text.Trim().Equals("选择商品分类"))
                    {
                        Alert(-1, "请先选择分类!"); return;
                    }
                    P.ParentId = Util.ChangeStrToInt(ddlCategory.Items[ddlCategory.SelectedIndex].Value.Trim());
                    P.PointsCost = Util.ChangeStrToInt(txtPointCost.Text.Trim());
                    P.PointsDonation = 0;
                    P.ProCode = txtProCode.Text.Trim();
                    P.ProName = txtProName.Text.Trim();
                    // ProviderId falls back to 0 when the supplier list has no entries.
                    P.ProviderId = ddlSupplier.Items.Count > 0 ? Util.ChangeStrToInt(ddlSupplier.Items[ddlSupplier.SelectedIndex].Value.Trim()) : 0;
                    P.RelatingProducts = "";
                    P.Remarks = txtRemarks.Text.Trim();
                    // The sell count comes from ViewState, where BindData stored it, rather than
                    // from the label. Convert.ToString turns a missing entry into an empty string
                    // before it is parsed.
                    P.SellNum = Util.ChangeStrToInt(Convert.ToString(ViewState["sellnum"]));
                    P.SmallPicPath = smallPicUrl;
                    P.SortingValue = Util.ChangeStrToInt(txtSortingValue.Text.Trim());
                    // Both special-offer times are always stored as 2000-01-01, whatever the
                    // record held before.
                    P.SpecialBeginTime = Util.ConvertToDateTime("2000-01-01");
                    P.SpecialEndTime = Util.ConvertToDateTime("2000-01-01");
                    P.SpecialPrice = ChangeStrToDecimal(txtSpecialPrice.Text.Trim());
                    P.StockNumber = ChangeStrToDecimal(txtStockNum.Text.Trim());
                    P.Unit = txtProUnit.Value.Trim();

                    // EditAlert reports the result of Shop.EditProduct to the operator.
                    EditAlert(Shop.EditProduct(P), null);
                }
                #endregion
            }
            else
            {
                Alert(-1, "页面参数错误！");
            }
        }

        protected override void BindData()
        {
            FetchData();
            // The id is read from "autoid" here, while btnEdit_Click reads "AutoId" through
            // GetPageParamsAndToInt; both are compared with the same error marker.
            int autoId =  Util.ChangeStrToInt(GetPageParam("autoid").ToString());

            if (autoId != PageParamReadErrorParams)
            {
                // The using block disposes the DataSet once the controls have been filled; only
                // the first row of the first table is read.
                using (DataSet ds = Shop.GetProduct(autoId))
                {

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        lblAddingTime.Text = dr["AddingTime"].ToString();
                        lblAlteringTime.Text = dr["AlteringTime"].ToString();
                        // Shows the sell count with its unit, for example SellNum 12 and Unit
                        // "box" give "12[box]".
                        lblSellNumber.Text = dr["SellNum"].ToString() + "[" + dr["Unit"].ToString() + "]";

                        txtClickNum.Text = dr["ClickNum"].ToString();
                        txtCostPrice.Text = dr["CostPrice"].ToString();
                        txtDescription.Value = dr["Description"].ToString();
                        txtKeyWords.Text = dr["KeyWords"].ToString();
                        txtMarketPrice.Text = dr["MarketPrice"].ToString();
                        txtPointCost.Text = dr["PointsCost"].ToString();
                        txtProCode.Text = dr["ProCode"].ToString();
                        txtProName.Text = dr["ProName"].ToString();
                        txtProUnit.Value = dr["Unit"].ToString();
                        txtRemarks.Text = dr["Remarks"].ToString();
                        txtSortingValue.Text = dr["SortingValue"].ToString();
                        txtSpecialPrice.Text = dr["SpecialPrice"].ToString();
                        txtStockNum.Text = dr["StockNumber"].ToString();
                        txtWeight.Text = dr["Weight"].ToString();

                        //保存数据 避免不修改图片时图片信息丢失
                        ViewState["smallpicpath"] = dr["smallpicpath"].ToString();
                        ViewState["bigpicpath"] = dr["bigpicpath"].ToString();
                        // Kept so that btnEdit_Click can write the sell count back unchanged.
                        ViewState["sellnum"] = dr["SellNum"].ToString();

                        chkIsPublished.Checked = ChangeStrToBool(dr["IsPublished"].ToString());
                        chkIsVirtual.Checked = ChangeStrToBool(dr["IsVirtual"].ToString());
                        CustomAttributes = dr["CostomAttribute"].ToString();
                        // Brand, category and supplier are matched by stored id value, while the
                        // unit list is matched by its text.
                        SetSelectedItem(ddlBrand, dr["BrandId"].ToString());
                        SetSelectedItem(ddlCategory, dr["ParentId"].ToString());
                        SetSelectedItemByText(ddlProUnit, dr["Unit"].ToString());
                        SetSelectedItem(ddlSupplier, dr["ProviderId"].ToString());

                        // These register client scripts that fire the click handlers of the brand
                        // and supplier selects in the browser after the page loads.
                        ExecuteServerScript("brandhandle", "$('ddlBrand').click()");
                        ExecuteServerScript("brandsupplier", "$('ddlSupplier').click()");
                        // JavaScriptStringEncode escapes quotes and backslashes, so the attribute
                        // string can sit inside the single-quoted script argument; 'tbParent' is
                        // passed as the second argument.
                        ExecuteServerScript("copycustomattributes", "CopyCustomAttributes('" + HttpUtility.JavaScriptStringEncode(CustomAttributes) + "','tbParent')");
                    }
                    else
                    {
                        // Shown when no row matches the id; the controls then keep their empty
                        // defaults.
                        NonDataTip();
                    }
                }
            }
            else
            {
                PageParamReadErrorTip();
            }
        }

        //提取绑定各个数据集
        private void FetchData()
        {
            // The category list is filled by Shop directly; the other lists are bound from
            // DataSets below.
            Shop.GetCategory(ddlCategory);

            Brand brand = new Brand();
            // PageIndex 0 is set on each query object, and ColumList/ColumnList limit the columns
            // to those the lists display.
            brand.ColumList = "[Name],[AutoId]";
            brand.PageIndex = 0;
            ProUnit unit = new ProUnit();
            unit.ColumnList = "[UnitName]";
            unit.PageIndex = 0;
            Supplier supplier = new Supplier();
            supplier.ColumnList = "[AutoId],[SupplierName]";
            supplier.PageIndex = 0;
            MemberRank memberrank = new MemberRank();
            memberrank.ColumnList = "[RankName]";
            memberrank.PageIndex = 0;

            BindCtrlHTMLDDL(Shop.GetBrand(brand), "Name", "AutoId", ddlBrand);
            BindCtrlHTMLDDL(Shop.GetProUnit(unit), "UnitName", "UnitName", ddlProUnit);
            // Each product that has attributes appears by name, with its attribute string as the
            // option value, so picking one can copy its attributes.
            BindCtrlHTMLDDL(Shop.GetAttributedProduct(), "ProName", "CostomAttribute", ddlCopyCustomAttributes);
            BindCtrlHTMLDDL(Shop.GetSupplier(supplier), "SupplierName", "AutoId", ddlSupplier);
        }

        /// <summary>
        /// Works out the big and small picture paths for the edit. It returns true with both paths
        /// set, with "~/" removed, or returns false after it has shown an alert. Size and watermark
        /// settings come from the first row stored for the given language.
        /// </summary>
        protected bool HandlePic(out string bigPic, out string smallPic, string languages)
        {
            bigPic = string.Empty;
            smallPic = string.Empty;

            bool isAddPic = cbxAddPic.Checked;
            bool isAddWaterMark = chkWaterMark.Checked;
            bool isAutoSnaped = chkAutoSnapShot.Checked;
            string oriPicPath = string.Empty;
            string resizedPicPath = string.Empty;

            string saveBigPicPath = string.Empty;
            string saveSmallPicPath = string.Empty;

            DataSet resizedPicInfo = new DataSet();
            DataSet waterMarkInfo = new DataSet();

            PicSize pSize = new PicSize();
            pSize.ColumnList = "*";
            pSize.Languages = languages;

            PicWaterMark waterMark = new PicWaterMark();
            waterMark.ColumnList = "*";
            waterMark.Languages = languages;

            if (!isAddPic)
            {
                // With "add picture" unchecked, the paths saved by BindData are reused. ToString
                // on a missing ViewState entry throws, so the record must have been bound on an
                // earlier request.
                bigPic = ViewState["bigpicpath"].ToString();
                smallPic = ViewState["smallpicpath"].ToString();
                return true;
            }

            // A new big picture is required whenever "add picture" is checked. The default picture
            // is placed in both outputs even though false is returned.
            if (fileBigPic.PostedFile == null || fileBigPic.PostedFile.ContentLength <= 0)
            {
                bigPic = this.ProductDefaultPic;
                smallPic = this.ProductDefaultPic;
                Alert(-1, "对不起，您还未选择商品图！");
                return false;
            }

            // The small image is generated from the big upload at the configured small width and
            // height with mode "HW", and the original is saved to ProductPicFolderName. Without a
            // size row for the language, the edit stops.
            if (isAutoSnaped)
            {
                resizedPicInfo = Shop.GetPicSize(pSize);
                if (resizedPicInfo.Tables.Count > 0 && resizedPicInfo.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = resizedPicInfo.Tables[0].Rows[0];
                    int width = BackPageParent.ChangeStrToInt(dr["ProSmallPicWidth"].ToString());
                    int height = BackPageParent.ChangeStrToInt(dr["ProSmallPicHeight"].ToString());

                    GetBothPicSavedUrls(fileBigPic.PostedFile, SmallProductPicFolderName, width, height, "HW", ProductPicFolderName, out resizedPicPath, out oriPicPath);
                }
                else
                {
                    Alert(-1, "对不起，图片参数表中，[" + languages + "]项还未处理,请在完成对应语言的参数项添加后继续本操作！");
                    return false;
                }
            }
            else
            {
                // Without auto-snapshot, both files are saved as uploaded into
                // ProductPicFolderName, and a separate small file is required.
                oriPicPath = GetOriPicUrl(fileBigPic.PostedFile, ProductPicFolderName);
                if (fileLittlePic.PostedFile != null && fileLittlePic.PostedFile.ContentLength > 0)
                {
                    resizedPicPath = GetOriPicUrl(fileLittlePic.PostedFile, ProductPicFolderName);
                }
                else
                {
                    Alert(-1, "对不起，您还未选择商品小图！");
                    return false;
                }
            }

            // Only the big picture gets a watermark; the small picture path passes through
            // unchanged.
            if (isAddWaterMark)
            {
                waterMarkInfo = Shop.GetPicWaterMark(waterMark);
                if (waterMarkInfo.Tables.Count > 0 && waterMarkInfo.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = waterMarkInfo.Tables[0].Rows[0];
                    string FilePath = dr["PicPath"].ToString();
                    string textWaterMark = dr["TextInfo"].ToString(); ;
                    bool isBlod = true;
                    Util.ChangeStrToBool(dr["IsBlod"].ToString());
                    string color = dr["WaterMarkColor"].ToString();
                    string fontFamily = dr["FontFamily"].ToString();
                    // The font size text is normalised before parsing, for example "14PX" becomes
                    // "14px", then "14", then 14.
                    int fontSize = BackPageParent.ChangeStrToInt(dr["FontSize"].ToString().ToLower().Replace("px", ""));
                    string shadowColor = dr["ShadowColor"].ToString();
                    string showLocation = dr["ShowLocation"].ToString();
                    // Transparency is rounded to a whole number through a decimal, for example
                    // "37.6" is formatted as "38" and parsed to 38.
                    int transparency = BackPageParent.ChangeStrToInt(Util.ChangeStrToDecimal(dr["Transparency"].ToString()).ToString("0"));
                    // A true MarkType selects an image watermark taken from PicPath; otherwise
                    // TextInfo is drawn as text.
                    string waterMarkType = ChangeStrToBool(dr["MarkType"].ToString()) ? "image" : "text";
                    waterMarkInfo.Dispose();
                    FileInfo oriPicFileInfo = new FileInfo(HttpContext.Current.Server.MapPath(oriPicPath));
                    FileInfo resizedPicFileInfo = new FileInfo(HttpContext.Current.Server.MapPath(resizedPicPath));

                    string oriPicExtsion = oriPicFileInfo.Extension;
                    string resziedPicExtsion = resizedPicFileInfo.Extension;
                    GetWaterMarkedPicPath(HttpContext.Current.Server.MapPath(oriPicPath),
                        ProductPicFolderName, out saveBigPicPath, true, true, waterMarkType, textWaterMark, FilePath, showLocation, fontFamily, fontSize, isBlod, color, shadowColor, transparency);
                    saveSmallPicPath = resizedPicPath;
                }
                else
                {
                    Alert(-1, "对不起，图片水印参数表中，[" + languages + "]项还未处理,请在完成对应语言的参数项添加后继续本操作！");
                    return false;
                }
            }
            else
            {
                saveBigPicPath = oriPicPath;
                saveSmallPicPath = resizedPicPath;
            }

            // Every "~/" is removed from both paths, so "~/upload/p/a.jpg" is stored as
            // "upload/p/a.jpg".
            bigPic = saveBigPicPath.Replace("~/", ""); smallPic = saveSmallPicPath.Replace("~/", "");

            resizedPicInfo.Dispose();
            waterMarkInfo.Dispose();

            return true;
        }
    }
}
