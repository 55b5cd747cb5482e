/*
 * Loads one product, found by its autoid page parameter, into an edit form and writes the edited
 * product back. On the first request BindData fills the brand, unit, supplier, attribute-copy and
 * member-rank lists, then fills the form from the product row. It also keeps the picture paths,
 * sell count and discount in ViewState and queues client scripts that bring the browser-side
 * controls in line with the loaded values. Postbacks only repeat the rights check. The edit button
 * calls HandlePic to settle the picture paths, and only when that succeeds does it build a Product
 * from the form and save it.
 */
using System;
using System.IO;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.UI;
using System.Drawing;

namespace MisaZo.Web.Admin
{
    public class _Product_Edit : MisaZo.Web.UI.BackPageParent
    {
        /// <summary>
        /// Holds the loaded product's raw custom-attribute string. It is protected so the page
        /// markup can read it, and BindData passes it to the client CopyCustomAttributes call.
        /// </summary>
        protected string CustomAttributes = string.Empty;

        protected HtmlForm form1;
        protected DropDownList ddlCategory;
        /// <summary>
        /// Whatever this hidden field holds at save time is stored as the product's custom
        /// attributes.
        /// </summary>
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
        protected TextBox txtPointDonation;
        protected RegularExpressionValidator RegularExpressionValidator6;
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
        /// <summary>
        /// The three picture checkboxes are read only by HandlePic. cbxAddPic chooses between a new
        /// upload and the stored paths, chkAutoSnapShot derives the small picture from the big
        /// upload, and chkWaterMark marks the big picture.
        /// </summary>
        protected CheckBox chkWaterMark;
        protected HtmlInputCheckBox cbxAddPic;
        protected HtmlInputCheckBox chkAutoSnapShot;
        protected HtmlInputFile fileBigPic;
        protected HtmlInputFile fileLittlePic;
        protected HtmlInputText txtStartTime;
        protected HtmlInputText txtEndTime;
        protected HtmlInputCheckBox chkIsPublished;
        protected HtmlInputCheckBox chkIsNew;
        protected HtmlInputCheckBox chkIsRecommended;
        protected HtmlInputCheckBox chkIsSpecial;
        protected HtmlInputCheckBox chkIsHot;
        protected HtmlInputCheckBox chkIsRolling;
        protected HtmlInputCheckBox chkInDefaultPage;
        protected HtmlInputCheckBox chkIsVirtual;
        protected HtmlInputCheckBox chkIsGift;
        protected HtmlInputCheckBox chkAll;
        protected HtmlInputCheckBox chkAllMember;
        protected CheckBoxList cblMemberRank;
        /// <summary>
        /// Each option value is another product's custom-attribute string, shown under that
        /// product's name.
        /// </summary>
        protected HtmlSelect ddlCopyCustomAttributes;
        protected TextBox txtKeyWords;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox txtRemarks;
        protected FredCK.FCKeditorV2.FCKeditor txtDescription;
        protected Button btnEdit;
        protected ValidationSummary ValidationSummary1;

        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The rights fields are assigned before the branch, so they are in place for whichever
            // check runs next.
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 3;

            // Only the first request runs the base load; a postback such as the edit click only
            // repeats the rights check.
            if (!IsPostBack)
            {
                base.Page_Load(sender, e);
            }
            else
            {
                CheckRightsOnPostBack();
            }
        }

        /// <summary>
        /// 编辑按钮的处理程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnEdit_Click(object sender, System.EventArgs e)
        {
            string languages = ReadOperatorCurrLanguage();

            // PageParamReadErrorParams marks a failed read of the AutoId parameter, which leads to
            // the parameter-error alert at the end of this method.
            int productautoid = GetPageParamsAndToInt("AutoId");
            if (productautoid != PageParamReadErrorParams)
            {
                Product product = new Product();
                string bigPic = string.Empty, smallPic = string.Empty;

                // Pictures are settled before any field is read. When HandlePic returns false it
                // has already shown its own alert, so this method saves nothing and adds no
                // message.
                if (HandlePic(out bigPic, out smallPic, ReadOperatorCurrLanguage()))
                {
                    product.AutoId = productautoid;
                    product.BigPicPath = bigPic;
                    // Brand and category are read at SelectedIndex directly; only the supplier
                    // further down checks for an empty list.
                    product.BrandId = Util.ChangeStrToInt(ddlBrand.Items[ddlBrand.SelectedIndex].Value.Trim());
                    // The two all-checkboxes and the rank list are combined into the BrowseRights
                    // value. BindData reads that value back as "everyone", "everymember" or rank
                    // names joined by '|'.
                    product.BrowseRights = GetProductAvailablePersonList(chkAllMember, chkAll, cblMemberRank);
                    product.ClickNum = ChangeStrToInt(txtClickNum.Text.Trim());
                    product.CostomAttribute = this.hidVal.Value.Trim();
                    product.CostPrice = ChangeStrToDecimal(txtCostPrice.Text.Trim());
                    product.Description = txtDescription.Value.Trim();
                    // Discount and SellNum keep the values loaded on the first request, while
                    // RelatingProducts is reset to empty on every save.
                    product.Discount = ChangeStrToDecimal(this.ViewState["discount"].ToString());
                    product.IsGift = chkIsGift.Checked;
                    product.InDefaultPage = chkInDefaultPage.Checked;
                    product.IsHot = chkIsHot.Checked;
                    product.IsNew = chkIsNew.Checked;
                    product.IsPublished = chkIsPublished.Checked;
                    product.IsRecommended = chkIsRecommended.Checked;
                    product.IsRolling = chkIsRolling.Checked;
                    product.IsSpecial = chkIsSpecial.Checked;
                    product.IsVirtual = chkIsVirtual.Checked;
                    product.KeyWords = txtKeyWords.Text.Trim();
                    product.Weight = ChangeStrToDecimal(this.txtWeight.Text.Trim());
                    product.Languages = ReadOperatorCurrLanguage();
                    product.MarketPrice = ChangeStrToDecimal(txtMarketPrice.Text.Trim());
                    // The unselected state is recognised only by the item text "选择商品分类". Any other
                    // text counts as a real category, and its value becomes ParentId.
                    if (this.ddlCategory.Items[this.ddlCategory.SelectedIndex].Text.Trim().Equals("选择商品分类"))
                    {
                        Alert(-1, "请先选择分类!");
                        return;
                    }

                    product.ParentId = Util.ChangeStrToInt(this.ddlCategory.Items[this.ddlCategory.SelectedIndex].Value.Trim());
                    product.PointsCost = Util.ChangeStrToInt(txtPointCost.Text.Trim());
                    product.PointsDonation = Util.ChangeStrToInt(txtPointDonation.Text.Trim());
                    product.ProCode = txtProCode.Text.Trim();
                    product.ProName = txtProName.Text.Trim();
                    // An empty supplier list gives ProviderId 0 instead of indexing into a list
                    // with no items.
                    product.ProviderId = ddlSupplier.Items.Count > 0 ? Util.ChangeStrToInt(ddlSupplier.Items[ddlSupplier.SelectedIndex].Value.Trim()) : 0;
                    product.RelatingProducts = "";
                    product.Remarks = txtRemarks.Text.Trim();
                    product.SellNum = ChangeStrToInt(this.ViewState["sellnum"].ToString());
                    product.SmallPicPath = smallPic;
                    product.SortingValue = Util.ChangeStrToInt(txtSortingValue.Text.Trim());
                    // Both special-price dates get this fixed placeholder whenever the product is
                    // not on special, and BindData later shows it back in yyyy-MM-dd form.
                    product.SpecialBeginTime = Util.ConvertToDateTime("2000-01-01");
                    product.SpecialEndTime = Util.ConvertToDateTime("2000-01-01");

                    if (chkIsSpecial.Checked)
                    {
                        // The summed lengths are zero only when both boxes are blank. For example,
                        // a 10-character start date with an empty end gives 10, which skips the
                        // alert.
                        if ((this.txtStartTime.Value.Trim().Length + this.txtEndTime.Value.Trim().Length) == 0)
                        {
                            Alert(-1, "请选择本商品特价活动时间！");
                            return;
                        }
                        else
                        {
                            product.SpecialBeginTime = Util.ConvertToDateTime(this.txtStartTime.Value.Trim());
                            product.SpecialEndTime = Util.ConvertToDateTime(this.txtEndTime.Value.Trim());
                        }
                    }

                    product.SpecialPrice = ChangeStrToDecimal(this.txtSpecialPrice.Text.Trim());
                    product.StockNumber = ChangeStrToDecimal(this.txtStockNum.Text.Trim());
                    product.Unit = this.txtProUnit.Value.Trim();

                    // EditAlert turns the result of Shop.EditProduct into the message shown to the
                    // operator.
                    EditAlert(Shop.EditProduct(product));
                }
            }
            else
            {
                Alert(-1, "页面参数错误！");
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        protected override void BindData()
        {
            // FetchData must run first, because the SetSelectedItem calls further down can only
            // select entries that are already in the lists it fills.
            FetchData();

            int productautoid = MisaZo.Common.Util.ChangeStrToInt(GetPageParam("autoid"));
            // Any id other than the PageParamReadErrorParams marker is looked up; that marker
            // shows the parameter-error tip instead.
            if (productautoid != PageParamReadErrorParams)
            {
                using (DataSet ds = Shop.GetProduct(productautoid))
                {
                    // Only the first row is used; an empty result shows the no-data tip.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        lblAddingTime.Text = dr["AddingTime"].ToString();
                        lblAlteringTime.Text = dr["AlteringTime"].ToString();
                        // Joins the sell count with its unit. For example, SellNum 12 and Unit
                        // "pcs" give "12[pcs]".
                        lblSellNumber.Text = dr["SellNum"].ToString() + "[" + dr["Unit"].ToString() + "]";
                        txtClickNum.Text = dr["ClickNum"].ToString();
                        txtCostPrice.Text = dr["CostPrice"].ToString();
                        txtDescription.Value = dr["Description"].ToString();
                        // Stored dates are reformatted to yyyy-MM-dd for the text inputs, so a
                        // product not on special shows the placeholder date written by the save.
                        txtEndTime.Value = ConvertToDateTime(dr["SpecialEndTime"].ToString()).ToString("yyyy-MM-dd");
                        txtStartTime.Value = ConvertToDateTime(dr["SpecialBeginTime"].ToString()).ToString("yyyy-MM-dd");
                        txtKeyWords.Text = dr["KeyWords"].ToString();
                        txtMarketPrice.Text = dr["MarketPrice"].ToString();
                        txtPointCost.Text = dr["PointsCost"].ToString();
                        txtPointDonation.Text = dr["PointsDonation"].ToString();
                        txtProCode.Text = dr["ProCode"].ToString();
                        txtProName.Text = dr["ProName"].ToString();
                        txtProUnit.Value = dr["Unit"].ToString();
                        txtRemarks.Text = dr["Remarks"].ToString();
                        txtSortingValue.Text = dr["SortingValue"].ToString();
                        txtSpecialPrice.Text = dr["SpecialPrice"].ToString();
                        txtStockNum.Text = dr["StockNumber"].ToString();
                        txtWeight.Text = dr["Weight"].ToString();
                        // These four values carry over to the postback. HandlePic reuses the
                        // picture paths when no new picture is chosen, and the save copies the
                        // sell count and discount unchanged.
                        ViewState["smallpicpath"] = dr["smallpicpath"].ToString();
                        ViewState["bigpicpath"] = dr["bigpicpath"].ToString();
                        ViewState["sellnum"] = dr["SellNum"].ToString();
                        ViewState["discount"] = dr["Discount"].ToString();

                        // BrowseRights is compared whole against "everyone" and "everymember",
                        // then split on '|' for the ranks. For example, "VIP|Gold" leaves both
                        // all-boxes clear and selects the ranks valued VIP and Gold; the rank
                        // values are rank names because FetchData binds names as values.
                        chkAll.Checked = string.Compare(dr["BrowseRights"].ToString().Trim(), "everyone") == 0;
                        chkAllMember.Checked = string.Compare(dr["BrowseRights"].ToString().Trim(), "everymember") == 0;
                        foreach (ListItem rank in cblMemberRank.Items)
                        {
                            rank.Selected = Array.IndexOf(dr["BrowseRights"].ToString().Split('|'), rank.Value.Trim()) >= 0;
                        }

                        chkIsGift.Checked = ChangeStrToBool(dr["IsGift"].ToString());
                        chkInDefaultPage.Checked = ChangeStrToBool(dr["InDefaultPage"].ToString());
                        chkIsHot.Checked = ChangeStrToBool(dr["IsHot"].ToString());
                        chkIsNew.Checked = ChangeStrToBool(dr["IsNew"].ToString());
                        chkIsPublished.Checked = ChangeStrToBool(dr["IsPublished"].ToString());
                        chkIsRecommended.Checked = ChangeStrToBool(dr["IsRecommended"].ToString());
                        chkIsRolling.Checked = ChangeStrToBool(dr["IsRolling"].ToString());
                        chkIsSpecial.Checked = ChangeStrToBool(dr["IsSpecial"].ToString());
                        chkIsVirtual.Checked = ChangeStrToBool(dr["IsVirtual"].ToString());
                        CustomAttributes = dr["CostomAttribute"].ToString();

                        // Two clicks run the checkbox's client-side click handler and leave the
                        // box in its loaded checked state.
                        if (chkAllMember.Checked)
                        {
                            ExecuteServerScript("chkallmemberhandle", "$('chkAllMember').click();$('chkAllMember').click();");
                        }

                        if (chkAll.Checked)
                        {
                            ExecuteServerScript("checkallhandle", "$('chkAll').click();$('chkAll').click();");
                        }

                        // The special-price date row is revealed only when the loaded product is
                        // on special.
                        if (chkIsSpecial.Checked)
                        {
                            ExecuteServerScript("specialpricerowhandle", "$('specialpricerow').style.display=''");
                        }
                        // Brand, category and supplier are matched by id value. The unit is
                        // matched by its display text, which FetchData also uses as the unit's
                        // value.
                        SetSelectedItem(this.ddlBrand, dr["BrandId"].ToString());
                        SetSelectedItem(this.ddlCategory, dr["ParentId"].ToString());
                        SetSelectedItemByText(this.ddlProUnit, dr["Unit"].ToString());
                        SetSelectedItem(this.ddlSupplier, dr["ProviderId"].ToString());

                        // Clicking the brand and supplier selects runs their client-side handlers
                        // after the selections above are in place.
                        ExecuteServerScript("brandhandle", "$('ddlBrand').click()");
                        ExecuteServerScript("brandsupplier", "$('ddlSupplier').click()");
                        // JavaScriptStringEncode escapes quotes and backslashes so the attribute
                        // string cannot end the single-quoted argument early; tbParent is passed
                        // as the second argument of the client function.
                        ExecuteServerScript("copycustomattributes", "CopyCustomAttributes('" + HttpUtility.JavaScriptStringEncode(CustomAttributes) + "','tbParent')");
                    }
                    else
                    {
                        NonDataTip();
                    }
                }
            }
            else
            {
                PageParamReadErrorTip();
            }
        }

        //绑定页面控件
        private void FetchData()
        {
            // Fills every list the form selects from. Units and member ranks use their names as
            // both text and value, while the attribute-copy list pairs product names with their
            // custom-attribute strings.
            Shop.GetCategory(this.ddlCategory);//所属分类

            Brand brand = new Brand();//绑定品牌

            brand.ColumList = "[Name],[AutoId]";
            brand.PageIndex = 0;

            ProUnit procuct = new ProUnit();

            //绑定单位
            procuct.ColumnList = "[UnitName]";
            procuct.PageIndex = 0;

            Supplier supplier = new Supplier();
            //绑定供应商
            supplier.ColumnList = "[AutoId],[SupplierName]";
            supplier.PageIndex = 0;

            MemberRank memberRank = new MemberRank();
            //绑定会员等级
            memberRank.ColumnList = "[RankName]";
            memberRank.PageIndex = 0;

            //绑定品牌
            BindCtrlHTMLDDL(Shop.GetBrand(brand), "Name", "AutoId", this.ddlBrand);

            //绑定单位
            BindCtrlHTMLDDL(Shop.GetProUnit(procuct), "UnitName", "UnitName", this.ddlProUnit);

            //绑定属性
            BindCtrlHTMLDDL(Shop.GetAttributedProduct(), "ProName", "CostomAttribute", this.ddlCopyCustomAttributes);

            //绑定供应商
            BindCtrlHTMLDDL(Shop.GetSupplier(supplier), "SupplierName", "AutoId", this.ddlSupplier);

            //绑定等级
            BindCtrlCBL(Shop.GetMemberRank(memberRank), "RankName", "RankName", this.cblMemberRank);
        }

        /// <summary>
        /// 上传图片处理（之前请自行做好参数验证）
        /// </summary>
        /// <param name="bigPic"></param>
        /// <param name="smallPic"></param>
        /// <param name="languages"></param>
        /// <returns></returns>
        protected bool HandlePic(out string bigPic, out string smallPic, string languages)
        {
            // The outputs start empty so every return path assigns them. The edit handler uses
            // them only when this method returns true.
            bigPic = string.Empty;
            smallPic = string.Empty;
            bool isAddNewPic = cbxAddPic.Checked;
            bool isToAddMark = chkWaterMark.Checked;
            bool isAutoSnap = chkAutoSnapShot.Checked;

            // With no new picture, the paths BindData stored in ViewState are returned unchanged,
            // so the "~/" stripping at the end is skipped.
            if (isAddNewPic == false)
            {   //使用默认原图
                bigPic = this.ViewState["bigpicpath"].ToString();
                smallPic = this.ViewState["smallpicpath"].ToString();
                return true;
            }
            else
            {
                string orgPicUrl_Big = string.Empty;
                string orgPicUrl_Small = string.Empty;
                string smallPicUrl = string.Empty;
                string bigPciUrl = string.Empty;

                // A big picture upload is needed in both modes. The default picture path is
                // assigned here, but the false result means the edit handler does not save it.
                if (fileBigPic.PostedFile == null || fileBigPic.PostedFile.ContentLength <= 0)
                {
                    bigPic = ProductDefaultPic;
                    smallPic = ProductDefaultPic;
                    Alert(-1, "对不起，您还未选择商品图！");
                    return false;
                }

                // Manual mode saves the big upload and needs a second upload for the small
                // picture; auto mode derives both pictures from the big upload.
                if (isAutoSnap == false)
                {
                    orgPicUrl_Big = GetOriPicUrl(fileBigPic.PostedFile, ProductPicFolderName);

                    if (fileLittlePic.PostedFile != null && fileLittlePic.PostedFile.ContentLength > 0)
                    {
                       orgPicUrl_Small = GetOriPicUrl(fileLittlePic.PostedFile, ProductPicFolderName);
                    }
                    else
                    {
                        Alert(-1, "对不起，您还未选择商品小图！");
                        return false;
                    } 
                }
                else
                {
                    PicSize picSize = new PicSize();
                    picSize.ColumnList = "*";
                    picSize.Languages = languages;
                    
                    // Size settings are kept per language. If there is no table or no row, the
                    // operator is told to add the settings for that language and the method
                    // returns false.
                    using (DataSet ds_picSize = Shop.GetPicSize(picSize))
                    {
                        if (ds_picSize.Tables.Count <= 0 || ds_picSize.Tables[0].Rows.Count <= 0)
                        {
                            Alert(-1, "对不起，图片参数表中，[" + languages + "]项还未处理,请在完成对应语言的参数项添加后继续本操作！");
                            return false;
                        }

                        //根据设置,生成商品图
                        DataRow dataRow = ds_picSize.Tables[0].Rows[0];
                        // Width and height come from the first settings row and set the small
                        // picture size. GetBothPicSavedUrls takes the "HW" argument as given and
                        // returns the saved small and big URLs.
                        int smallProductPicWeight = ChangeStrToInt(dataRow["ProSmallPicWidth"].ToString());
		                int smallProductPicHeight = ChangeStrToInt(dataRow["ProSmallPicHeight"].ToString());

                        GetBothPicSavedUrls(fileBigPic.PostedFile, SmallProductPicFolderName, smallProductPicWeight, smallProductPicHeight, "HW", ProductPicFolderName, out orgPicUrl_Small, out orgPicUrl_Big);                  
                    }  
                }

                //处理水印(针对不同的语言 不同的参数)
                if (isToAddMark)
                {
                    // Watermark settings are also per language; a missing row makes the method
                    // return false with its own alert.
                    PicWaterMark picWaterMark = new PicWaterMark();
                    picWaterMark.ColumnList = "*";
                    picWaterMark.Languages = languages;

                    using (DataSet ds_picWaterMark = Shop.GetPicWaterMark(picWaterMark))
                    {
                        if (ds_picWaterMark.Tables.Count > 0 && ds_picWaterMark.Tables[0].Rows.Count > 0)
                        {
                            //添加水印 打上填充标志
                            DataRow dataRow = ds_picWaterMark.Tables[0].Rows[0];

                            string markIconPicPath = dataRow["PicPath"].ToString();
                            string textString = dataRow["TextInfo"].ToString();

                            // Bold is fixed on; every other watermark option comes from the
                            // settings row.
                            bool markIsBlod = true;
                            string markColor = dataRow["WaterMarkColor"].ToString();
                            string markFontFamily = dataRow["FontFamily"].ToString();
                            // FontSize is lower-cased and stripped of "px", so "14PX" becomes 14.
                            int markSize = ChangeStrToInt(dataRow["FontSize"].ToString().ToLower().Replace("px", ""));
                            string markShadowColor = dataRow["ShadowColor"].ToString();
                            string markPoisition = dataRow["ShowLocation"].ToString();
                            // Transparency goes through decimal and whole-number formatting. For
                            // example, "37.6" formats as "38" and becomes 38.
                            int markTransparency = ChangeStrToInt(Util.ChangeStrToDecimal(dataRow["Transparency"].ToString()).ToString("0"));
                            // A true MarkType selects an image watermark built from PicPath;
                            // otherwise a text watermark is built from TextInfo.
                            string markType = ChangeStrToBool(dataRow["MarkType"].ToString()) ? "image" : "text";

                            ds_picWaterMark.Dispose();
                            //加入水印后的商品大图
                            FileInfo fileInfo_org = new FileInfo(HttpContext.Current.Server.MapPath(orgPicUrl_Big));
                            FileInfo fileInfo_small = new FileInfo(HttpContext.Current.Server.MapPath(orgPicUrl_Small));
                            string fileB_extends = fileInfo_org.Extension;
                            string fileS_extends = fileInfo_small.Extension;

                            // Only the big picture is watermarked, and its new path comes back in
                            // bigPic. The small picture keeps its unmarked path.
                            GetWaterMarkedPicPath(HttpContext.Current.Server.MapPath(orgPicUrl_Big), ProductPicFolderName, out bigPic,
                                true, true, markType, textString, markIconPicPath, markPoisition, markFontFamily, markSize, markIsBlod, markColor, markShadowColor,
                                markTransparency);

                            smallPic = orgPicUrl_Small;
                        }
                        else
                        {
                            Alert(-1, "对不起，图片水印参数表中，[" + languages + "]项还未处理,请在完成对应语言的参数项添加后继续本操作！");
                            return false;
                        }
                    }
                }
                else
                {                   
                    bigPic = orgPicUrl_Big;
                    smallPic = orgPicUrl_Small;
                }

                // Strips the app-root prefix from the new paths, so "~/upload/p.jpg" becomes
                // "upload/p.jpg"; a path without "~/" is left as it is.
                bigPic = bigPic.Replace("~/","");
                smallPic = smallPic.Replace("~/", "");

                return true;
            }
        }
    }
}
