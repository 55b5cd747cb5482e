/*
 * Takes an admin image upload, picks what to do from the "mode" parameter and writes the outcome
 * as plain text. The outcome is a saved path, "big|small" or "small|big" path pairs, a new record
 * id, "true" or "error". Only the first posted file is used; it is saved into the folder that
 * belongs to the mode. For product, detail and activity pictures a thumbnail sized from the
 * picture-size table may also be cut. The saved large picture may get a watermark built from the
 * first row of the watermark settings. The "deloldpic" mode deletes a previously saved file
 * instead of uploading one.
 */
using System.IO;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Common;
using MisaZo.Web.Html;
using MisaZo.Web.Pay;
using MisaZo.Plugin.Pay;

using System.Web.UI.WebControls.WebParts;
using System.Web;
using System;
using System.Data;
using System.Web.Security;

using System.Drawing;

using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public class MisaZo_FileUpload : MisaZo.Web.UI.BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The upload and dispatch run only on the first load, never on a postback.
            if (!IsPostBack)
            {
                UploadPicFile();
            }
        }

        /// <summary>
        /// 上传图片文件
        /// </summary>
        private void UploadPicFile()
        {
            // With no "mode" parameter nothing is written at all.
            if (!string.IsNullOrEmpty(GetPageParam("mode")))
            {
                // Null when nothing was posted; each handler receives it unchecked.
                HttpPostedFile fileUpload = Request.Files.Count > 0 ? Request.Files[0] : null;

                switch (this.GetPageParam("mode"))
                {
                    case "deloldpic"://删除已经上传的图片
                        DelRequestFilePath();
                        break;
                    case "sideview"://商品详细页图片预览上传
                        UploadProSideViewPic(fileUpload);
                        break;
                    case "product"://后台添加商品上传图片
                        UploadProductPic(fileUpload);
                        break;
                    case "picwatermark"://商品图片水印
                        // From here to "friendlink", each mode only saves the original file into
                        // its folder and echoes the path that GetOriPicUrl returns. "logo" and
                        // "ico" share one folder.
                        Response.Write(GetOriPicUrl(fileUpload, waterMarkIconFolderName));
                        break;
                    case "logo":
                        Response.Write(GetOriPicUrl(fileUpload, GlobalFolder));
                        break;
                    case "ico":
                        Response.Write(GetOriPicUrl(fileUpload, GlobalFolder));
                        break;
                    case "brand":
                        Response.Write(GetOriPicUrl(fileUpload, BrandBigPicFolderName));
                        break;
                    case "paymentmode":
                        Response.Write(GetOriPicUrl(fileUpload, PayModeBigLogoFolderPath));
                        break;
                    case "thirdpartpaymode":
                        Response.Write(GetOriPicUrl(fileUpload, ThirdPartPayModeFolderName));
                        break;
                    case "deliverymode":
                        Response.Write(GetOriPicUrl(fileUpload, DeliveryLogoFolderName));
                        break;
                    case "advertisementpic":
                        Response.Write(GetOriPicUrl(fileUpload,AdvertiseBigPicFolderName));
                        break;
                    case "advertisementflash":
                        Response.Write(GetOriPicUrl(fileUpload, AdvertiseSmallPicFolderName));
                        break;
                    case "friendlink":
                        Response.Write(GetOriPicUrl(fileUpload, FriendLinkLogoFolderName));
                        break;
                    case "activity":
                        UploadActivityPic(fileUpload);
                        break;                 
                    default:
                        // An unknown mode writes "error".
                        Response.Write("error");
                        break;
                }
            }
        }

        //判断上传图片的大小是否合格
        private bool CheckImageWidthAndHeight(HttpPostedFile fileUpload, int width, int height)
        {
            Stream stream = fileUpload.InputStream;
            System.Drawing.Image origImage = System.Drawing.Image.FromStream(stream);
            int imgWidth = origImage.Width;
            int imgHeight = origImage.Height;
            origImage.Dispose();
            if (imgWidth > width && imgHeight > height)
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        private void UploadActivityPic(HttpPostedFile fileUpload)
        {

            bool needWaterMark = false;
            string OriPic = string.Empty;
            string smallPic = string.Empty;
            // Activity pictures never get a watermark. The reply is "small|original", the reverse
            // of the product reply.
            if (AutoSmallPic(fileUpload, false, needWaterMark, BigActivityFolderName, SmallActivityFolderName, out smallPic, out OriPic))
            {
                Response.Write(smallPic + "|" + OriPic);
            }
            else
            {
                Response.Write("error");
            }
        }



        #region 商品详细页图片预览图大小
        private void UploadProSideViewPic(HttpPostedFile fileUpload)
        {
            //图片大小
            int width = GetPageParamsAndToInt("width");
            // The width and height limits come from the request. A passing image is cut into a
            // large and a small copy and stored as a SideView for the product in "autoId".
            int height = GetPageParamsAndToInt("height");
            if (CheckImageWidthAndHeight(fileUpload, width, height))
            {
                bool needWaterMark = ChangeStrToBool(GetPageParam("needwatermark"));
                string OriPic = string.Empty;
                string smallPic = string.Empty;
                if (AutoSmallPic(fileUpload, false, needWaterMark, BigActivityFolderName, SmallActivityFolderName, out smallPic, out OriPic))
                {
                    MisaZo.Entity.SideView entity = new MisaZo.Entity.SideView();
                    entity.ProId = GetPageParamsAndToInt("autoId");
                    entity.LargeViewPath = OriPic;
                    entity.SmallViewPath = smallPic;
                    int result = MisaZo.Logic.Shop.AddSideView(entity);
                    // The new record result is written only when it is above zero. If the cut
                    // fails or the record is not added, the response stays empty.
                    if (result > 0)
                    {
                        Response.Write(result);
                    }
                }
            }
            else
            {
                Response.Write("error");
            }
        }
        #endregion


        #region 后台添加商品及修改商品时图片上传<普通商品及套装商品>
        //套装商品是否要快照，标题
        //获取前台提交的WIDTH及HEIGHT

        private void UploadProductPic(HttpPostedFile fileUpload)
        {
            int width = GetPageParamsAndToInt("width");
            int height = GetPageParamsAndToInt("height");
            // Oversized images get "error". Otherwise isbigpic picks the path: with needsnapshot,
            // both copies are written as "original|small"; without it, only the original,
            // watermarked if asked. A picture that is not big is saved into the small-picture
            // folder as it is.
            if (CheckImageWidthAndHeight(fileUpload, width, height))
            {
                //读取提交的上传方式
                bool needSnapShot = ChangeStrToBool(GetPageParam("needsnapshot"));
                bool needWaterMark = ChangeStrToBool(GetPageParam("needwatermark"));
                bool isBigPic = ChangeStrToBool(GetPageParam("isbigpic"));
                if (isBigPic)
                {
                    #region 上传方式
                    // 上传方式1 大图上传，截选小图
                    if (needSnapShot)
                    {
                        string OriPic = string.Empty;
                        string smallPic = string.Empty;
                        if (AutoSmallPic(fileUpload, true, needWaterMark, ProductPicFolderName, SmallProductPicFolderName, out smallPic, out OriPic))
                        {
                            // If AutoSmallPic fails, nothing is written.
                            Response.Write(OriPic + "|" + smallPic);
                        }
                    }
                    // 上传方式2 大图上传，不截选小图
                    else
                    {
                        if (needWaterMark)
                        {
                            // The file is saved first, and the watermark is then applied to that
                            // saved path.
                            Response.Write(GiveCurrBigPicWaterMark(GetOriPicUrl(fileUpload, ProductPicFolderName), ProductPicFolderName));
                        }
                        else
                        {
                            Response.Write(GetOriPicUrl(fileUpload, ProductPicFolderName));
                        }
                    }
                    #endregion
                }
                else
                {
                    Response.Write(GetOriPicUrl(fileUpload, SmallProductPicFolderName));
                }
            }
            else
            {
                Response.Write("error");
            }
        }
        #region 根据设置截取小图及大图
        //判断是否要截选小图
        //传入小图的目标目录
        ////传入大图的目标路径
        //后台添加商品及商品修改 其中一张商品上传或商品修改图片但不添加上传时
        /// <summary>
        /// 自动截选小图
        /// </summary>
        /// <param name="ProPicOrProSideViewPic">true:商品主图片  false 商品细节图片（商品细节图片只有大图）</param>
        /// <param name="needWaterMark">需要加入水印</param>
        /// <param name="BigPicFolderName">传入大图的目标路径</param>
        /// <param name="SmallPicFolderName">传入小图的目标目录</param>
        /// <param name="Out_oriSmallPic">截后的小图片路径</param>
        /// <param name="Out_OriBigPic">截后的大图片路径</param>
        private bool AutoSmallPic(HttpPostedFile fileUpload, bool ProPicOrProSideViewPic, bool needWaterMark, string BigPicFolderName, string SmallPicFolderName, out string Out_oriSmallPic, out string Out_OriBigPic)
        {
            // Becomes true only after both copies are saved. A watermark failure still counts as
            // success, because the unmarked path is kept.
            bool IsCat = false;
            string OriBigPic = string.Empty;
            string oriSmallPic = string.Empty;
            try
            {
                MisaZo.Entity.PicSize picSizeEntity = new MisaZo.Entity.PicSize();
                //固定表取首行数据
                picSizeEntity.PageIndex = 0;
                //根据主图或细节图判定取商品细节图还是主图的大小
                picSizeEntity.ColumnList = ProPicOrProSideViewPic ? "[ProSmallPicWidth],[ProSmallPicHeight]" : "[ProSideViewWidth],[ProSideViewHeight]";
                System.Data.DataSet ds = MisaZo.Logic.Shop.GetPicSize(picSizeEntity);
                if (CheckDataSet(ds))
                {
                    System.Data.DataRow dr = ds.Tables[0].Rows[0];
                    // Column 0 is the width and column 1 the height, because ColumnList names the
                    // width column first in both choices.
                    int width = BackPageParent.ChangeStrToInt(dr[0].ToString());
                    int height = BackPageParent.ChangeStrToInt(dr[1].ToString());

                    // Saves the small copy at the configured size and the large copy, and returns
                    // both paths through the out parameters.
                    if (GetBothPicSavedUrls(fileUpload, SmallPicFolderName, width, height, "HW", BigPicFolderName, out oriSmallPic, out OriBigPic))
                    {
                        if (needWaterMark)
                        {
                            OriBigPic = GiveCurrBigPicWaterMark(OriBigPic, BigPicFolderName);
                            IsCat = true;
                        }
                        else
                        {
                            IsCat = true;
                        }

                    }
                }
                Out_OriBigPic = OriBigPic;
                Out_oriSmallPic = oriSmallPic;

                return IsCat;
            }
            catch (Exception)
            {
                // Any exception, such as a file that is not an image or a failed database call,
                // yields empty paths, and the caller sees failure.
                Out_OriBigPic = string.Empty;
                Out_oriSmallPic = string.Empty;
                return IsCat;
            }

        }

        private string GiveCurrBigPicWaterMark(string OriBigPic, string BigPicFolderName)
        {
            string realPicPath = string.Empty;
            //加水印
            MisaZo.Entity.PicWaterMark picWaterMarkEntity = new PicWaterMark();
            // All columns are fetched and read by name below; only the first row is used.
            picWaterMarkEntity.ColumnList = "*";
            System.Data.DataSet ds = MisaZo.Logic.Shop.GetPicWaterMark(picWaterMarkEntity);
            if (CheckDataSet(ds))
            {
                System.Data.DataRow dr = ds.Tables[0].Rows[0];
                string picPath = dr["PicPath"].ToString();
                string textInfo = dr["TextInfo"].ToString();
                bool isBlod = ChangeStrToBool(dr["IsBlod"].ToString());
                string waterMarkColor = dr["WaterMarkColor"].ToString();
                string fontFamily = dr["FontFamily"].ToString().ToLower();
                // A stored size such as "14px" loses its suffix and becomes 14.
                int fontSize = BackPageParent.ChangeStrToInt(dr["FontSize"].ToString().ToLower().Replace("px", ""));
                string shadowcolor = dr["ShadowColor"].ToString();
                string showLocation = dr["ShowLocation"].ToString();
                // The value is parsed as a decimal and formatted with no decimals before the int
                // conversion, so "37.6" becomes "38" and then 38.
                int transparency = BackPageParent.ChangeStrToInt(base.ChangeStrToDecimal(dr["Transparency"].ToString()).ToString("0"));
                // A true MarkType gives an image watermark from PicPath; otherwise a text
                // watermark is built from TextInfo and the font settings.
                string watermarkType = ChangeStrToBool(dr["MarkType"].ToString()) ? "image" : "text";
                ds.Dispose();

                string testPath = "picture/TestWaterMarkFont/WaterMarkTestFont.jpg";
                System.IO.FileInfo file = new System.IO.FileInfo(HttpContext.Current.Server.MapPath(testPath));
                string extension = file.Extension;

                // OriBigPic is a virtual path, so it is mapped to a physical path here. On success
                // the base method's output path is returned; on failure, or when no settings row
                // exists, the original path is returned unchanged.
                string bigPicPath = HttpContext.Current.Server.MapPath(OriBigPic);
                if (base.GetWaterMarkedPicPath(bigPicPath, BigPicFolderName, out realPicPath, true, true, watermarkType, textInfo, picPath, showLocation, fontFamily, fontSize, isBlod, waterMarkColor, shadowcolor, transparency))
                {
                    return realPicPath;
                }
                else
                {
                    return OriBigPic;
                }
            }
            else
            {
                return OriBigPic;
            }

        }
        #endregion

        #endregion
        //自动保存时的删除原文件
        private void DelRequestFilePath()
        {
            // "true" is written only when the file exists and its deletion succeeds; every other
            // case leaves the response empty.
            string path = GetPageParam("oldPath");
            if (CheckFileExists(path))
            {
                if (base.DeleteFile(Server.MapPath(path)))
                {
                    base.Response.Write("true");
                }
            }
        }

       


    }
}
