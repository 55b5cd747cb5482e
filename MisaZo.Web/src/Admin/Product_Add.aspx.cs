/*
 * Adds a product from a large admin form. btnAdd_Click first runs HandlePic to settle the big and
 * small image paths and stops if it fails. It then copies each field into a Product, validates the
 * category and sale dates, calls Shop.AddProduct and rebinds the form. BindData fills the
 * category, brand, unit, copy-attributes and supplier lists, the member rank checkboxes and the
 * next sort value. HandlePic chooses between a default image, two uploaded files, or one upload
 * cut to both sizes by the size settings; it can watermark the big image and strips the "~/"
 * prefix.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Web.UI;
using System.IO;
using System.Data.SqlClient;
using MisaZo.Entity;
using MisaZo.Common;
using MisaZo.Logic;

namespace MisaZo.Web.Admin
{
    public partial class _Product_Add : BackPageParent
    {
    
        protected void Page_Load(object sender, EventArgs e)
        {
            // The rights flag and value are set before base.Page_Load runs.
            base.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 2;
            base.Page_Load(sender, e);

        }

        #region 新增记录
        /// <summary>
        /// 新增记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Product product = new Product();
            string bigPic = string.Empty,
                            smallPic = string.Empty;
            //但凡是提交按钮，都要把数据重新添入数据库中
            //因为在真实购物网站的运营过程中，肯定是小图根据大图切割来获取的
            //所以不管你是先加大图再加小图，还是先加入小图再加大图，那么这两个
            //文件的保存位置是没有区别的，关键就是数据库表列从哪里来，你的解决
            //办法就是把他们重新计算出来并插入到道数据库中，这是正常的，否则
            //很可能插入到数据库中的都是不规范化的

            //检查图片分为两种情况：一种是使用模板；另一种是用户自定义图片路径
            #region 检查图片
            bool isTiPicToDB = HandlePic(out bigPic, out smallPic, base.ReadOperatorCurrLanguage());
            //说明图片处理没有遭遇任何问题
            if (isTiPicToDB)
            {
                // Paths are copied only when HandlePic returns true; each false path has already
                // raised its own alert, so the handler just returns.
                product.BigPicPath = bigPic;
                product.SmallPicPath = smallPic;
            }
            else
            {
                return;
            }
            #endregion
            if (this.ddlBrand.Items.Count > 0)
            {
                // A brand id is stored only when the brand name field is non-empty; otherwise, or
                // when the list has no items, BrandId is 0. For example, a selected item with
                // value "5" and a blank name still gives 0.
                product.BrandId = (this.txtBrandName.Value.Trim().Length > 0) ? Util.ChangeStrToInt(ddlBrand.Items[ddlBrand.SelectedIndex].Value.Trim()) : 0;
            }
            else
            {
                product.BrandId = 0;

            }
            // BrowseRights is built from the all-member and all checkboxes plus the checked member
            // ranks.
            product.BrowseRights = GetProductAvailablePersonList(this.chkAllMember, this.chkAll, this.cblMemberRank);
            product.ClickNum = ChangeStrToInt(txtClickNum.Text.Trim());
            product.CostomAttribute = this.hidVal.Value.Trim();
            product.CostPrice = ChangeStrToDecimal(txtCostPrice.Text.Trim());
            product.Description = this.txtDescription.Value.Trim();
            // Discount is fixed at 100 here, and SellNum at 0 below, whatever the form holds.
            product.Discount = 100;
            product.InDefaultPage = chkInDefaultPage.Checked;
            product.IsHot = chkIsHot.Checked; ;
            product.IsNew = chkIsNew.Checked;
            product.IsPublished = chkIsPublished.Checked;
            product.IsGift = chkIsGift.Checked;
            product.IsRecommended = chkIsRecommended.Checked;
            product.IsRolling = chkIsRolling.Checked;
            product.IsSpecial = chkIsSpecial.Checked;
            product.IsVirtual = chkIsVirtual.Checked;
            product.KeyWords = txtKeyWords.Text.Trim();
            product.Languages = base.ReadOperatorCurrLanguage();
            product.MarketPrice = base.ChangeStrToDecimal(txtMarketPrice.Text.Trim());
   
            // The category check runs after HandlePic, so image handling has already happened when
            // this alert fires; the prompt entry's text marks that no category was chosen.
            if (ddlCategory.Items[ddlCategory.SelectedIndex].Text.Trim().Equals("选择商品分类"))
            {
                base.Alert(-1, "请选择商品分类!");
                return;
            }
        
            product.ParentId = Util.ChangeStrToInt(ddlCategory.Items[ddlCategory.SelectedIndex].Value.Trim());
            product.PointsCost = Util.ChangeStrToInt(txtPointCost.Text.Trim());
            product.PointsDonation = Util.ChangeStrToInt(txtPointDonation.Text.Trim());
            product.ProCode = txtProCode.Text.Trim();
            product.ProName = txtProName.Text.Trim();
            // An empty supplier list gives ProviderId 0 instead of indexing into it.
            product.ProviderId = ddlSupplier.Items.Count > 0 ? Util.ChangeStrToInt(ddlSupplier.Items[ddlSupplier.SelectedIndex].Value.Trim()) : 0;
            product.RelatingProducts = "";
            product.Remarks = txtRemarks.Text.Trim();//无需进行字符长度的验证
            product.SellNum = 0;
            product.SortingValue = Util.ChangeStrToInt(txtSortingValue.Text.Trim());
            product.Weight = base.ChangeStrToDecimal(txtWeight.Text.Trim());
            // Both special dates default to 2000-01-01 and are overwritten only when the special
            // box is checked.
            product.SpecialBeginTime = Util.ConvertToDateTime("2000-01-01");
            product.SpecialEndTime = Util.ConvertToDateTime("2000-01-01");
            //---为特价商品赋特价开始及结束时间---
            if (this.chkIsSpecial.Checked)
            {
                // The check fails only when both fields are empty. A filled start with an empty
                // end sums to more than 0, so it passes, and the empty end goes to
                // Util.ConvertToDateTime.
                if (this.txtStartTime.Value.Trim().Length + txtEndTime.Value.Trim().Length == 0)
                {
                    base.Alert(-1, "请选择本商品特价活动时间！");
                    return;
                }
                product.SpecialBeginTime = Util.ConvertToDateTime(this.txtStartTime.Value.Trim());
                product.SpecialEndTime = Util.ConvertToDateTime(this.txtEndTime.Value.Trim());
            }
            product.SpecialPrice = base.ChangeStrToDecimal(txtSpecialPrice.Text.Trim());
            product.StockNumber = base.ChangeStrToDecimal(txtStockNum.Text.Trim());
            product.Unit = this.txtProUnit.Value.Trim();

            base.AddAlert(Shop.AddProduct(product), null);

            // After the add, BindData refills the lists and the next sort value so the form is
            // ready for another product.
            this.BindExtraData();
            this.BindData();

        }


        #endregion

        #region 绑定数据
        protected override void BindData()
        {
            Shop.GetCategory(ddlCategory);
            Brand brand = new Brand();
            brand.ColumList = "[AutoId],[Name]";              //列名称
            // PageSize 1000 lets a single page carry up to 1000 brands into the dropdown; units
            // and suppliers use the same size.
            brand.PageSize = 1000;
          
            ProUnit proUnit = new ProUnit();
            proUnit.ColumnList = "[UnitName]";
            proUnit.PageSize = 1000;
      

            Supplier supplier = new Supplier();
            supplier.ColumnList = "[AutoId],[SupplierName]";
            supplier.PageSize = 1000;
           

            MemberRank entity = new MemberRank();
            entity.ColumnList = "[RankName]";
            // Page index 0 is requested for member ranks, and no page size is set here.
            entity.PageIndex = 0;

            BindCtrlCBL(Shop.GetMemberRank(entity), "RankName", "RankName", this.cblMemberRank);
            base.BindCtrlHTMLDDL(Shop.GetBrand(brand), "Name", "AutoId", this.ddlBrand);
            base.BindCtrlHTMLDDL(Shop.GetProUnit(proUnit), "UnitName", "UnitName", this.ddlProUnit);
            // Each copy-attributes item shows a product name and carries that product's
            // CostomAttribute string as its value.
            base.BindCtrlHTMLDDL(Shop.GetAttributedProduct(), "ProName", "CostomAttribute", ddlCopyCustomAttributes);
            base.BindCtrlHTMLDDL(Shop.GetSupplier(supplier), "SupplierName", "AutoId", this.ddlSupplier);

            //在这里绑定程序计算出的最大排序值
            //计算出目前数据表中商品排序数字最大值并加1赋予new edit
            this.txtSortingValue.Text = Shop.GetMaxSortingValue("MisaZo_Product" + base.ReadOperatorCurrLanguage(), base.ReadOperatorCurrLanguage());




        }
        #endregion

        #region 处理图片

        /// <summary>
        /// Returns true with both out paths set, or false after showing an alert. The out values
        /// start empty, so every exit leaves them assigned.
        /// </summary>
        protected bool HandlePic(out string bigPic, out string smallPic, string languages)
        {
            bigPic = string.Empty;
            smallPic = string.Empty;
            bool picIsNormal = cbxAddPic.Checked,
                         isWaterMar = chkWaterMark.Checked,
                         isAutoSnapShot = chkAutoSnapShot.Checked;


            string bigPicPath = string.Empty,
                       smallPicPath = string.Empty,
                       oriBigPath = string.Empty,
                       oriSmallPath = string.Empty;

            // Both sets start empty, so the Dispose calls at the end are valid even when the size
            // or watermark query never runs.
            DataSet sizeds = new DataSet(),
                      waterds = new DataSet();
            //定义图片相关表并进行初始化
            PicSize picsizeSchema = new PicSize();
            picsizeSchema.PageIndex = 0;
            picsizeSchema.ColumnList = "*";
            PicWaterMark picwater = new PicWaterMark();
            picwater.PageIndex = 0;
            picwater.ColumnList = "*";


            //---设置默认图片---
            if (!picIsNormal)
            {
                // With the image box unchecked, both paths become ProductDefaultPic. The method
                // returns before the "~/" removal at the end, so the default is stored unchanged.
                bigPic = this.ProductDefaultPic;
                smallPic = this.ProductDefaultPic;
                return true;
            }

            // A missing or zero-length big image fails the add; the default paths are set, but
            // btnAdd_Click ignores them when the result is false.
            if (this.fileBigPic.PostedFile == null ||
                    this.fileBigPic.PostedFile.ContentLength <= 0)
            {
                bigPic = this.ProductDefaultPic;
                smallPic = this.ProductDefaultPic;
                base.Alert(-1, "对不起，您还未选择商品图！");
                return false;
            }

            if (!isAutoSnapShot)
            {
                // Without auto snapshot, the big file goes through GetOriPicUrl before the small
                // file is checked, so a missing small image still leaves the big one processed.
                oriBigPath = base.GetOriPicUrl(this.fileBigPic.PostedFile, this.ProductPicFolderName);
                if (this.fileLittlePic.PostedFile != null &&
                    this.fileLittlePic.PostedFile.ContentLength > 0)
                {
                    oriSmallPath = base.GetOriPicUrl(this.fileLittlePic.PostedFile, this.ProductPicFolderName);
                }
                else
                {
                    base.Alert(-1, "对不起，您还未选择商品小图！");
                    return false;

                }
            }//这是从自定义图片路径读取图片并取得地址
            else//这是使用模板图片路径读取图片并取得地址
            {
                #region Handle Picture from Default System Path

                #region 从配置参数表取得图片配置信息
                // With no size row the add stops; otherwise only the first row's small width and
                // height are used.
                sizeds = Shop.GetPicSize(picsizeSchema);
                if (sizeds.Tables.Count > 0 && sizeds.Tables[0].Rows.Count > 0)
                {

                }
                else
                {
                    base.Alert(-1, "对不起，图片参数表中，[" + languages + "]项还未处理,请在完成对应语言的参数项添加后继续本操作！");
                    return false;
                }
               
               
                DataRow sizerow = sizeds.Tables[0].Rows[0];//取回第一行
                // These sizes, with mode "HW", drive GetBothPicSavedUrls, which produces both the
                // small and the big path from the single big upload.
                int smallWidth = ChangeStrToInt(sizerow["ProSmallPicWidth"].ToString()),
                      smallHeight = ChangeStrToInt(sizerow["ProSmallPicHeight"].ToString());//小图宽度和高度
                #endregion


                //根据小图参数取得图片全路径
                base.GetBothPicSavedUrls(this.fileBigPic.PostedFile, //要保存的图片
                                         this.SmallProductPicFolderName, //自定义小图目录
                                         smallWidth, //小图宽度
                                         smallHeight, //小图高度
                                         "HW", //小图算法之 --高度、宽度二者均切割
                                         this.ProductPicFolderName, //大图指定目录 
                                         out oriSmallPath, //输出参数 小图路径
                                         out oriBigPath //输出参数 大图路径
                                         );
                #endregion
            }
            //----------取得原始图片路径完毕----------
            //----------处理图片水印----------
            if (isWaterMar)
            {
                // Watermark settings also come from the first row only; with no row the add stops
                // after an alert.
                waterds = Shop.GetPicWaterMark(picwater);//----从配置参数表取得图片水印配置信息----
                if (waterds.Tables.Count > 0 && waterds.Tables[0].Rows.Count > 0)
                {
                    DataRow waterRow = waterds.Tables[0].Rows[0];
                    string path = waterRow["PicPath"].ToString(),
                            text = waterRow["TextInfo"].ToString(),
                            fontstyle = waterRow["FontFamily"].ToString(),
                            shadowcolor = waterRow["ShadowColor"].ToString(),
                            position = waterRow["ShowLocation"].ToString(),
                            watercolor = waterRow["WaterMarkColor"].ToString();
                            
                    bool isBlod = true;
                                  
                    Util.ChangeStrToBool(waterRow["IsBlod"].ToString());//true
                    // The font size is lowercased and "px" removed before parsing, so "36px" or
                    // "36PX" becomes 36.
                    int front = (ChangeStrToInt(waterRow["FontSize"].ToString().ToLower().Replace("px", "")));//36px
                    // Transparency is read as a decimal and formatted with no decimals before the
                    // int parse: "80.00" gives "80" and then 80.
                    int TransParency = ChangeStrToInt(
                                                    Util.ChangeStrToDecimal(waterRow["Transparency"].ToString()).ToString("0")//80.00
                                                    );


                    // A MarkType that ChangeStrToBool reads as true selects image mode; anything
                    // else gives text mode.
                    string ImageMode = base.ChangeStrToBool(waterRow["MarkType"].ToString()) ?
                                            "image" :
                                            "text";

                    // The settings have already been copied into locals, so the set can be
                    // disposed before the watermark call. The big image is watermarked through its
                    // Server.MapPath physical path, and the small path passes through unchanged.
                    waterds.Dispose();

                    //---对传过来的小图虚路径做一些处理以获取它的丰富的物理信息---
                    FileInfo sfi = new FileInfo(HttpContext.Current.Server.MapPath(oriBigPath));
                    FileInfo afi = new FileInfo(HttpContext.Current.Server.MapPath(oriSmallPath));
                    string sext = sfi.Extension,
                               aext = afi.Extension;
                    //---获取大图加水印水印后的路径---
                    base.GetWaterMarkedPicPath(HttpContext.Current.Server.MapPath(oriBigPath),
                                                 this.ProductPicFolderName,
                                                 out bigPic,
                                                 true,
                                                 true,
                                                 ImageMode,
                                                 text,
                                                 path,
                                                 position,
                                                 fontstyle,
                                                 front,
                                                 isBlod, //true
                                                 watercolor,
                                                 shadowcolor,
                                                 TransParency
                                                 );
                    //---获取小图的水印路径，实际上没有变化---
                    smallPic = oriSmallPath;

                }
                else
                {
                    base.Alert(-1, "对不起，图片水印参数表中，[" + languages + "]项还未处理,请在完成对应语言的参数项添加后继续本操作！");
                    return false;
                }
               

            }
            else
            {
                // Without watermarking, both paths pass through as produced above.
                bigPic = oriBigPath;
                smallPic = oriSmallPath;
            }
            //----------已成功获取图片全路径----------
            bigPic = bigPic.Replace("~/", "");
            // As with bigPic, every "~/" in the path is removed, so "~/upload/p.jpg" is stored as
            // "upload/p.jpg".
            smallPic = smallPic.Replace("~/", "");
            sizeds.Dispose();
            waterds.Dispose();
            return true;

        }

        #endregion

       
    }
}
