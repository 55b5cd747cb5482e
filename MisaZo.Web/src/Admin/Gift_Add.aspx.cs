/*
 * Admin form that creates a gift product. On load it checks page rights, and BindData fills the
 * category, brand, unit, supplier and attribute-copy lists and suggests a sorting value. On submit
 * it builds a Product from the form and saves it through Shop.AddProduct. Images are handled first
 * by HandlePic, which either returns the stored big and small picture paths or shows an alert and
 * returns false, in which case nothing is saved. Depending on the checkboxes, pictures fall back
 * to the default image, come from two uploads, or have the small one generated from the big one,
 * and the big one may be watermarked.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    using MisaZo.Logic;

    public class _Gift_Add : BackPageParent
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected DropDownList ddlCategory;
        protected TextBox txtProName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtProCode;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox txtWeight;
        protected RegularExpressionValidator revWeight;
        protected TextBox txtStockNum;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox txtCostPrice;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected TextBox txtMarketPrice;
        protected RequiredFieldValidator RequiredFieldValidator8;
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
        protected TextBox txtClickNum;
        protected RequiredFieldValidator RequiredFieldValidator9;
        protected RegularExpressionValidator RegularExpressionValidator4;
        protected TextBox txtSortingValue;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected RegularExpressionValidator RegularExpressionValidator7;
        protected HtmlInputCheckBox chkWaterMark;
        protected HtmlInputCheckBox cbxAddPic;
        protected HtmlInputCheckBox chkAutoSnapShot;
        protected HtmlInputFile fileBigPic;
        protected HtmlInputFile fileLittlePic;
        protected HtmlInputCheckBox chkIsPublished;
        protected HtmlInputCheckBox chkIsVirtual;
        protected HtmlSelect ddlCopyCustomAttributes;
        protected HtmlInputHidden hidVal;
        protected TextBox txtKeyWords;
        protected TextBox txtRemarks;
        protected FredCK.FCKeditorV2.FCKeditor txtDescription;
        protected Button btnAdd;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The rights flag and the required rights value are assigned before base.Page_Load is
            // called, so they are already set while the base load runs.
            IsNeedCheckRights = true;
            BrowerRightsIntValue = (int)PowerCheckItemInt.s_product_addgift;
            base.Page_Load(sender, e);
        }

        protected void btnAdd_Click(object sender, System.EventArgs e)
        {
            MisaZo.Entity.Product product = new MisaZo.Entity.Product();
            string bigPic = string.Empty;
            string smallPic = string.Empty;
            // Pictures are handled before any other field. Every false result from HandlePic has
            // already shown an alert, and the click then ends without saving anything.
            if (HandlePic(out bigPic, out smallPic, ReadOperatorCurrLanguage()))
            {
                product.BigPicPath = bigPic;
                product.SmallPicPath = smallPic;
            }
            else
            {
                return;
            }
            // A brand is recorded only when the brand list has entries and the brand text box is
            // not blank; otherwise BrandId is 0. For example, an empty txtBrandName gives 0 even
            // if an option is selected in ddlBrand.
            if (ddlBrand.Items.Count > 0)
            {
                product.BrandId = txtBrandName.Value.Trim().Length == 0 ? 0 : Util.ChangeStrToInt(ddlBrand.Items[ddlBrand.SelectedIndex].Value.Trim());
            }
            else
            {
                product.BrandId = 0;
            }
            // Browse rights, discount and the display flags below are fixed for every gift rather
            // than read from the form, and IsGift marks the product as a gift.
            product.BrowseRights = "everyone";
            product.ClickNum = ChangeStrToInt(txtClickNum.Text.Trim());
            // hidVal holds the custom attribute string posted with the form, and it is stored
            // after trimming only.
            product.CostomAttribute = hidVal.Value.Trim();

            product.CostPrice = ChangeStrToDecimal(txtCostPrice.Text.Trim());
            product.Description = txtDescription.Value.Trim();
            product.Discount = 100;
            product.InDefaultPage = true;
            product.IsHot = true;
            product.IsNew = false;

            product.IsPublished = chkIsPublished.Checked;
            product.IsGift = true;
            product.IsRecommended = true;
            product.IsRolling = true;
            product.IsSpecial = true;
            product.IsVirtual = chkIsVirtual.Checked;

            product.KeyWords = txtKeyWords.Text.Trim();
            product.Languages = ReadOperatorCurrLanguage();

            product.MarketPrice = ChangeStrToDecimal(txtMarketPrice.Text.Trim());
            // The check compares the selected entry's display text with the placeholder label and
            // stops the save with an alert. Because the comparison uses the text, a real category
            // with exactly that text would also be refused.
            if (ddlCategory.Items[ddlCategory.SelectedIndex].Text.Trim().Equals("选择商品分类"))
            {
                Alert(-1, "请先选择分类!");
                return;
            }
            else
            {
                product.ParentId = Util.ChangeStrToInt(ddlCategory.Items[ddlCategory.SelectedIndex].Value.Trim());
            }
            product.PointsCost = Util.ChangeStrToInt(txtPointCost.Text.Trim());
            product.PointsDonation = 0;
            product.ProCode = txtProCode.Text.Trim();
            product.ProName = txtProName.Text.Trim();
            // Supplier falls back to 0 when the supplier list is empty; otherwise the selected
            // option's value is parsed.
            product.ProviderId = ddlSupplier.Items.Count > 0 ? Util.ChangeStrToInt(ddlSupplier.Items[ddlSupplier.SelectedIndex].Value.Trim()) : 0;
            product.RelatingProducts = "";
            product.Remarks = txtRemarks.Text.Trim();
            product.SellNum = 0;
            product.SortingValue = Util.ChangeStrToInt(txtSortingValue.Text.Trim());
            product.Weight = ChangeStrToDecimal(txtWeight.Text.Trim());
            // Both special-price times are set to the same fixed date, while SpecialPrice itself
            // still comes from the form.
            product.SpecialBeginTime = Util.ConvertToDateTime("2000-01-01");
            product.SpecialEndTime = Util.ConvertToDateTime("2000-01-01");
            product.SpecialPrice = ChangeStrToDecimal(txtSpecialPrice.Text.Trim());
            // Stock is parsed as a decimal, unlike ClickNum and SortingValue, which are parsed as
            // integers.
            product.StockNumber = ChangeStrToDecimal(txtStockNum.Text.Trim());
            product.Unit = txtProUnit.Value.Trim();

            // The result of Shop.AddProduct is passed to AddAlert with no further check here.
            AddAlert(Shop.AddProduct(product), null);
        }

        /// <summary>
        /// Fills the lookup lists for the form. Each entity request asks only for the columns its
        /// list needs, with a page size of 1000.
        /// </summary>
        protected override void BindData()
        {
            Shop.GetCategory(ddlCategory);

            MisaZo.Entity.Brand brand = new MisaZo.Entity.Brand();
            brand.ColumList = "[AutoId],[Name]";
            brand.PageSize = 1000;
            MisaZo.Entity.ProUnit proUnit = new MisaZo.Entity.ProUnit();
            proUnit.ColumnList = "[UnitName]";
            proUnit.PageSize = 1000;
            MisaZo.Entity.Supplier supplier = new MisaZo.Entity.Supplier();
            supplier.ColumnList = "[AutoId],[SupplierName]";
            supplier.PageSize = 1000;
            MisaZo.Entity.MemberRank memberLevel = new MisaZo.Entity.MemberRank();
            memberLevel.ColumnList = "[RankName]";
            // Each BindCtrlHTMLDDL call names the text column and then the value column. Brands
            // and suppliers use AutoId as the value, units use the unit name for both, and the
            // attribute-copy list uses each product's CostomAttribute string as its value.
            base.BindCtrlHTMLDDL(Shop.GetBrand(brand), "Name", "AutoId", ddlBrand);
            base.BindCtrlHTMLDDL(Shop.GetProUnit(proUnit), "UnitName", "UnitName", ddlProUnit);
            base.BindCtrlHTMLDDL(Shop.GetAttributedProduct(), "ProName", "CostomAttribute", ddlCopyCustomAttributes);
            base.BindCtrlHTMLDDL(Shop.GetSupplier(supplier), "SupplierName", "AutoId", ddlSupplier);
            // The suggested sorting value is read from the product table for the operator's
            // language, whose name is the prefix plus that language, so language X gives
            // MisaZo_ProductX.
            txtSortingValue.Text = Shop.GetMaxSortingValue("MisaZo_Product" + ReadOperatorCurrLanguage(), ReadOperatorCurrLanguage());
        }

        /// <summary>
        /// Works out the big and small picture paths for the new product. It returns true with both
        /// paths set, or false after showing an alert, and the languages argument is used only in
        /// those alert texts.
        /// </summary>
        protected bool HandlePic(out string bigPic, out string smallPic, string languages)
        {
            bigPic = string.Empty;
            smallPic = string.Empty;
            bool cbxAddPicChecked = cbxAddPic.Checked;
            bool cbxWaterMarkChecked = chkWaterMark.Checked;
            bool cbxAutoSnapShot = chkAutoSnapShot.Checked;
            string oriBigPicPath = string.Empty;
            string smallPicPath = string.Empty;
            string oriPicPath = string.Empty;
            string saveBigPicPath = string.Empty;

            // Both data sets start out empty, so the Dispose calls at the end are valid even on
            // paths that never query them.
            DataSet picDS = new DataSet();
            DataSet waterDS = new DataSet();
            // Both parameter queries ask for all columns from the first page, and only the first
            // returned row is used below.
            PicSize picParam1 = new PicSize();
            picParam1.PageIndex = 0;
            picParam1.ColumnList = "*";

            PicWaterMark picParam2 = new PicWaterMark();
            picParam2.PageIndex = 0;
            picParam2.ColumnList = "*";
            // With the add-picture box unchecked, both paths become the default product image and
            // no upload is needed.
            if (!cbxAddPicChecked)
            {
                bigPic = ProductDefaultPic;
                smallPic = ProductDefaultPic;
                return true;
            }
            // Once pictures are enabled, the big picture upload is required, and a missing or
            // zero-length file stops here.
            if (fileBigPic.PostedFile == null || !(fileBigPic.PostedFile.ContentLength > 0))
            {
                bigPic = ProductDefaultPic;
                smallPic = ProductDefaultPic;
                Alert(-1, "对不起，您还未选择商品图！");
                return false;
            }

            // Without auto snapshot, both pictures come from separate uploads saved into the
            // product picture folder, so a small picture upload is then required.
            if (!cbxAutoSnapShot)
            {
                oriBigPicPath = this.GetOriPicUrl(fileBigPic.PostedFile, ProductPicFolderName);
                if (fileLittlePic.PostedFile != null && fileLittlePic.PostedFile.ContentLength > 0)
                    smallPicPath = this.GetOriPicUrl(fileLittlePic.PostedFile, ProductPicFolderName);
                else
                {
                    Alert(-1, "对不起，您还未选择商品小图！");
                    return false;
                }
            }
            else
            {
                // With auto snapshot, the small picture is generated from the big upload and sized
                // by the first row of the picture size parameters. If that table has no rows, the
                // operation stops.
                picDS = Shop.GetPicSize(picParam1);
                if (!(picDS.Tables.Count > 0 && picDS.Tables[0].Rows.Count > 0))
                {
                    Alert(-1, "对不起，图片参数表中，[" + languages + "]项还未处理,请在完成对应语言的参数项添加后继续本操作！");
                    return false;
                }
                DataRow r = picDS.Tables[0].Rows[0];
                int picSmallWidth = ChangeStrToInt(r["ProSmallPicWidth"].ToString());
                int picSmallHeight = ChangeStrToInt(r["ProSmallPicHeight"].ToString());
                // GetBothPicSavedUrls returns the small picture path in the small picture folder
                // and the original big picture path in the product folder.
                this.GetBothPicSavedUrls(fileBigPic.PostedFile, SmallProductPicFolderName, picSmallWidth, picSmallHeight, ("HW"), ProductPicFolderName, out smallPicPath, out oriBigPicPath);
            }
            // With watermarking on, the settings come from the first row of the watermark
            // parameters. Only the big picture is watermarked, and the small picture keeps its
            // unmarked path.
            if (cbxWaterMarkChecked)
            {
                waterDS = Shop.GetPicWaterMark(picParam2);
                if (waterDS.Tables.Count > 0 && waterDS.Tables[0].Rows.Count > 0)
                {
                    DataRow r = waterDS.Tables[0].Rows[0];
                    string picPath = r["PicPath"].ToString();
                    string textInfo = r["TextInfo"].ToString();
                    bool isBlod = true;
                    bool isBlod1 = Util.ChangeStrToBool(r["IsBlod"].ToString());
                    string markColor = r["WaterMarkColor"].ToString();
                    string fontFamily = r["FontFamily"].ToString();
                    // Font size may be stored with a px suffix in either case; for example "14PX"
                    // becomes "14px", then "14", then 14.
                    int fontSize = ChangeStrToInt(r["FontSize"].ToString().ToLower().Replace("px", ""));
                    string shadowColor = r["ShadowColor"].ToString();
                    string showLocation = r["ShowLocation"].ToString();
                    // Transparency is parsed as a decimal and rounded to a whole number through
                    // the "0" format; for example 55.6 gives "56" and then 56.
                    int transparent = ChangeStrToInt(Util.ChangeStrToDecimal(r["Transparency"].ToString()).ToString("0"));
                    // A true MarkType selects the image watermark type, and any other value
                    // selects text.
                    string watermarkType = ChangeStrToBool(r["MarkType"].ToString()) ? "image" : "text";
                    waterDS.Dispose();
                    FileInfo aFile = new FileInfo(System.Web.HttpContext.Current.Server.MapPath(oriBigPicPath));
                    FileInfo aFile2 = new FileInfo(System.Web.HttpContext.Current.Server.MapPath(smallPicPath));
                    string extName = aFile.Extension;
                    string extName2 = aFile2.Extension;
                    // The watermark is applied to the physical path of the saved original, and the
                    // resulting path comes back through bigPic. Bold is always passed as true
                    // here.
                    GetWaterMarkedPicPath(System.Web.HttpContext.Current.Server.MapPath(oriBigPicPath), ProductPicFolderName, out bigPic, true, true, watermarkType, textInfo, picPath, showLocation, fontFamily, fontSize, isBlod, markColor, shadowColor, transparent);
                    smallPic = smallPicPath;
                }
                else
                {
                    Alert(-1, "对不起，图片水印参数表中，[" + languages + "]项还未处理,请在完成对应语言的参数项添加后继续本操作！");
                    return false;
                }
            }
            else
            {
                bigPic = oriBigPicPath;
                smallPic = smallPicPath;
            }
            // Application-relative prefixes are stripped before storing; for example
            // "~/pics/a.jpg" becomes "pics/a.jpg". The default-image paths from the unchecked case
            // return earlier and never pass through this step.
            bigPic = bigPic.Replace("~/", "");
            smallPic = smallPic.Replace("~/", "");
            picDS.Dispose();
            waterDS.Dispose();
            return true;
        }
    }
}
