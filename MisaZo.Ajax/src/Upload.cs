/*
 * Back-office image upload endpoints that all answer in plain text: an image path, "big|small"
 * paths, or "error". Each takes its file through GetPostedFile, which yields the first posted file
 * only for a logged-in operator, so without a login every upload answers "error". Saving and
 * resizing go through Photo methods into folders from Global, and big product pictures can be
 * stamped by GiveWaterMark using the stored watermark settings. UploadImg leaves its path in a
 * cookie that a later UploadImgResultPath request returns.
 */
using System;
using System.Data;
using System.Web;
using MisaZo.Common;
using MisaZo.Config;
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Ajax
{
    /// <summary>
    /// 后台图片上传：原图、小图、水印；须操作员登录，失败回复error
    /// </summary>
    public class Upload
    {
        /// <summary>
        /// 上传一张图片到Global.GlobalFolder，回复图片路径，路径同时记入Cookie供UploadImgResultPath读取
        /// </summary>
        public void UploadImg(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            HttpPostedFile file = GetPostedFile(context);
            // An empty path from Photo.GetOriPicUrl is treated as a failed save.
            string url = file == null ? string.Empty : Photo.GetOriPicUrl(file, Global.GlobalFolder);
            if (url.Length == 0)
            {
                context.Response.Write("error");
                return;
            }
            // The cookie has no expiry, so it lasts for the browser session. Its path is "/", so
            // the result endpoint can read it from any path.
            HttpCookie cookie = new HttpCookie(ResultCookieName, url);
            cookie.Path = "/";
            context.Response.Cookies.Set(cookie);
            context.Response.Write(url);
        }

        /// <summary>
        /// 最后一次UploadImg上传的图片路径
        /// </summary>
        public void UploadImgResultPath(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            HttpCookie cookie = context.Request.Cookies[ResultCookieName];
            // Needs both an operator login and the cookie; if either is missing, the answer is
            // "error".
            context.Response.Write(Util.IsOperatorLogged() && cookie != null ? cookie.Value : "error");
        }

        /// <summary>
        /// 商品图片上传(isbigpic大图或小图、needwatermark是否加水印)：回复图片路径
        /// </summary>
        public void UploadBackPageImg(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            HttpPostedFile file = GetPostedFile(context);
            if (file == null)
            {
                context.Response.Write("error");
                return;
            }
            string url;
            // Big pictures go to the product folder and may be watermarked, but only after a
            // successful save. Small pictures go to the small-picture folder and are never
            // watermarked.
            if (Util.ChangeStrToBool(Util.GetPageParams("isbigpic")))
            {
                url = Photo.GetOriPicUrl(file, Global.ProductPicFolderName);
                if (url.Length > 0 && Util.ChangeStrToBool(Util.GetPageParams("needwatermark")))
                {
                    url = GiveWaterMark(url, Global.ProductPicFolderName);
                }
            }
            else
            {
                url = Photo.GetOriPicUrl(file, Global.SmallProductPicFolderName);
            }
            context.Response.Write(url.Length > 0 ? url : "error");
        }

        /// <summary>
        /// 上传商品大图并按图片尺寸设置自动生成小图(needwatermark大图是否加水印)：回复 大图|小图
        /// </summary>
        public void UpLoadImgBigIsAutoSmall(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            HttpPostedFile file = GetPostedFile(context);
            if (file == null)
            {
                context.Response.Write("error");
                return;
            }
            // 120x120 is the fallback size, used when no positive stored small-picture width is
            // found.
            int width = 120;
            int height = 120;
            PicSize picSize = new PicSize();
            picSize.PageIndex = 0;
            picSize.ColumnList = "[ProSmallPicWidth],[ProSmallPicHeight]";
            using (DataSet ds = Shop.GetPicSize(picSize))
            {
                // The stored width must be above zero for the stored pair to replace the fallback;
                // the height is then read as stored.
                if (Util.CheckDataSet(ds) && Util.ChangeStrToInt(ds.Tables[0].Rows[0][0].ToString()) > 0)
                {
                    width = Util.ChangeStrToInt(ds.Tables[0].Rows[0][0].ToString());
                    height = Util.ChangeStrToInt(ds.Tables[0].Rows[0][1].ToString());
                }
            }
            string smallPic;
            string bigPic;
            // On success the out parameters hold both saved paths. A requested watermark is
            // applied to the big picture only, and the reply puts the big path first.
            if (Photo.GetBothPicSavedUrls(file, Global.SmallProductPicFolderName, width, height, "HW", Global.ProductPicFolderName, out smallPic, out bigPic))
            {
                if (Util.ChangeStrToBool(Util.GetPageParams("needwatermark")))
                {
                    bigPic = GiveWaterMark(bigPic, Global.ProductPicFolderName);
                }
                context.Response.Write(bigPic + "|" + smallPic);
            }
            else
            {
                context.Response.Write("error");
            }
        }

        /// <summary>
        /// Cookie name shared by UploadImg, which writes it, and UploadImgResultPath, which reads
        /// it.
        /// </summary>
        private const string ResultCookieName = "UploadImgResult";

        /// <summary>
        /// 操作员已登录时的上传文件，否则为null
        /// </summary>
        private static HttpPostedFile GetPostedFile(HttpContext context)
        {
            // Only the first file of the request is used. A missing file or one of zero length
            // yields null, just as a missing operator login does.
            if (!Util.IsOperatorLogged() || context.Request.Files.Count == 0 || context.Request.Files[0].ContentLength == 0)
            {
                return null;
            }
            return context.Request.Files[0];
        }

        /// <summary>
        /// 按水印设置给大图加水印，回复加水印后的图片路径；没有水印设置时为原图
        /// </summary>
        private static string GiveWaterMark(string oriBigPic, string bigPicFolderName)
        {
            PicWaterMark picWaterMark = new PicWaterMark();
            picWaterMark.ColumnList = "*";
            // The first row of the watermark settings decides the mark. With no data, the original
            // path is returned.
            using (DataSet ds = Shop.GetPicWaterMark(picWaterMark))
            {
                if (!Util.CheckDataSet(ds))
                {
                    return oriBigPic;
                }
                DataRow dr = ds.Tables[0].Rows[0];
                string realPicPath;
                // The mark is applied to the physical file that Server.MapPath derives from the
                // virtual path. Settings are converted before the call: MarkType true picks
                // "image" and false picks "text", a FontSize of "14px" becomes 14, and a
                // Transparency of "80.4" is rounded to 80.
                if (Photo.GetWaterMarkedPicPath(HttpContext.Current.Server.MapPath(oriBigPic), bigPicFolderName, out realPicPath, true, true,
                    Util.ChangeStrToBool(dr["MarkType"].ToString()) ? "image" : "text", dr["TextInfo"].ToString(), dr["PicPath"].ToString(), dr["ShowLocation"].ToString(),
                    dr["FontFamily"].ToString().ToLower(), Util.ChangeStrToInt(dr["FontSize"].ToString().ToLower().Replace("px", "")), Util.ChangeStrToBool(dr["IsBlod"].ToString()),
                    dr["WaterMarkColor"].ToString(), dr["ShadowColor"].ToString(), Util.ChangeStrToInt(Util.ChangeStrToDecimal(dr["Transparency"].ToString()).ToString("0"))))
                {
                    return realPicPath;
                }
                // If watermarking fails, the unmarked original path is kept.
                return oriBigPic;
            }
        }
    }
}
