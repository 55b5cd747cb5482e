/*
 * Admin page for one product's side-view pictures, keyed by the autoId query parameter.
 * DefaultDataSet supplies the list rows, and BindData binds them to the data list; search returns
 * an empty set. Upload sends every posted file through HandlePic. HandlePic saves a large copy and
 * a small copy sized from the picture-size table, optionally watermarks the large copy, and
 * returns paths that AddSideView stores. Deletion reads a side-view id from the clicked link and
 * rebinds on success. Queries and saved rows both carry the operator's current language.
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
using MisaZo.Web;
using MisaZo.Web.UI;
using System.IO;
using System.Drawing;

namespace MisaZo.Web.Admin
{
    public partial class MisaZo_ProSideView : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The rights flags are set before base.Page_Load is called, so they are already in
            // place when it runs.
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 3;

            base.Page_Load(sender, e);
        }

        /// <summary>
        /// Returns the side views for the product in the query string, filtered by the operator's
        /// language. If the parameter cannot be read, the read yields PageParamReadErrorParams and
        /// an empty DataSet is returned, so the list binds with no rows.
        /// </summary>
        protected override DataSet DefaultDataSet()
        {
            MisaZo.Entity.SideView entity = new MisaZo.Entity.SideView();
            entity.ProId = GetPageParamsAndToInt("autoId");
            entity.Languages = ReadOperatorCurrLanguage();
            if (entity.ProId != PageParamReadErrorParams)
            {
                return MisaZo.Logic.Shop.GetSideViewByProId(entity);
            }
            else
            {

                return new DataSet();
            }

        }


        protected override void BindData()
        {
            // The using block disposes the set after DataBind has run over its rows. A null result
            // leaves the list as it was.
            using (DataSet ds = GetDataSet())
            {
                if (ds != null)
                {
                    dlSideViews.DataSource = ds;
                    dlSideViews.DataBind();
                }
            }
        }

        /// <summary>
        /// This page has no search filters, so search always yields an empty set.
        /// </summary>
        protected override DataSet SearchDataSet()
        {

            return new DataSet();
        }


        /// <summary>
        /// 删除侧面图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lnkbtnDelClick(object sender, EventArgs e)
        {
            // The link's CommandArgument carries the side view's AutoId. A result of zero or less
            // from DelSideView is treated as failure, and the list is not rebound.
            MisaZo.Entity.SideView sideView = new MisaZo.Entity.SideView();
            sideView.AutoId = Util.ChangeStrToInt((sender as LinkButton).CommandArgument.ToString());
            if (MisaZo.Logic.Shop.DelSideView(sideView) > 0)
            {   //删除操作
                BindData();
            }
            else
            {
                DeleteAlert(-1, "删除操作失败!");
            }
        }


        /// <summary>
        /// 上传侧面图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnUpload_Click(object sender, EventArgs e)
        {
            string bigUrl = string.Empty; string smallUrl = string.Empty;
            string languages = ReadOperatorCurrLanguage();
            bool saved = false;

            MisaZo.Entity.SideView sideView = new MisaZo.Entity.SideView();
            sideView.Languages = languages;

            // If the product id cannot be read from the query, nothing is uploaded and the page
            // only rebinds.
            sideView.ProId = GetPageParamsAndToInt("AutoId");
            if (sideView.ProId != PageParamReadErrorParams)
            {
                HttpFileCollection uploadFiles = HttpContext.Current.Request.Files;
                if (uploadFiles.Count > 0)
                {
                    // Each posted file is tried in turn. The one entity is reused, and both paths
                    // are overwritten before each AddSideView, so one row is added per file that
                    // HandlePic accepts; files it rejects are skipped.
                    for (int i = 0; i < uploadFiles.Count; i++)
                    {
                        if (HandlePic(out bigUrl, out smallUrl, languages, uploadFiles[i]))
                        {   //将角度图片路径保存到数据库
                            sideView.LargeViewPath = bigUrl;

                            sideView.SmallViewPath = smallUrl;

                            MisaZo.Logic.Shop.AddSideView(sideView);
                            saved = true;
                        }

                    }
                }
                else
                {
                    Alert(-1, "请选择您要上传的图片文件！");
                }
            }
            // The success alert appears if at least one file was stored, even when other files
            // failed.
            if (saved)
            {
                AddAlert(2, "侧面图添加操作顺利完成！");
            }

            BindData();

        }
        /// <summary>
        /// 处理多个侧面图进行上传
        /// </summary>
        /// <param name="bigPic">返回大侧面图片路径</param>
        /// <param name="smallPic">返回小侧面图片路径</param>
        /// <param name="languages"></param>
        /// <param name="postedFile"></param>
        /// <returns></returns>
        protected bool HandlePic(out string bigPic, out string smallPic, string languages, HttpPostedFile postedFile)
        {
            // The out paths start empty, so every early return leaves them defined. True is
            // returned only when the picture-size row exists, both sizes were saved, and, if
            // watermarking is ticked, the watermark row exists. The no-file case instead sets both
            // paths to GlobalDefaultPic and still returns false.
            bigPic = string.Empty; smallPic = string.Empty;

            // Whether to watermark is read from the checkbox as it was posted with this request.
            bool b = cbxWaterMark.Checked;
            string bigUrl = string.Empty; string smallUrl = string.Empty;
            string picPath = string.Empty; string fileExt = string.Empty;


            System.Data.DataSet picSize = new DataSet();
            System.Data.DataSet WaterMark = new DataSet();

            MisaZo.Entity.PicSize ps = new MisaZo.Entity.PicSize();
            ps.Languages = languages;


            MisaZo.Entity.PicWaterMark pw = new MisaZo.Entity.PicWaterMark();
            pw.Languages = languages;

            //参数
            DataRow dr;
            int smallWidth, smallHeight;
            string color, objectVal; bool IsBlod; string fontColor; string fontName; int fontSize; string shadowColor; string location; int tp; string WaterMarkType;

            //判断用户有没有上传文件！
            if (postedFile != null && postedFile.ContentLength > 0)
            {   //获取表中图片的参数设置


                picSize = MisaZo.Logic.Shop.GetPicSize();
                // Only the first row of the picture-size table is used; without a row the upload
                // is refused with an alert.
                if ((picSize.Tables.Count > 0) && (picSize.Tables[0].Rows.Count > 0))
                {


                    dr = picSize.Tables[0].Rows[0];
                    // The small width and height come from that row. GetBothPicSavedUrls saves the
                    // small copy into SmallSideViewFolderName and the large copy into
                    // BigSideViewFolderName. If it returns false, the method ends without an
                    // alert.
                    smallWidth = ChangeStrToInt(dr["ProSmallPicWidth"].ToString());
                    smallHeight = ChangeStrToInt(dr["ProSmallPicHeight"].ToString());
                    //保存大小图与对应路径
                    if (!GetBothPicSavedUrls(postedFile, this.SmallSideViewFolderName, smallWidth, smallHeight, "HW", this.BigSideViewFolderName, out smallUrl, out bigUrl)) return false;
                    if (b)
                    {
                        #region 处理图片的水印设置

                        WaterMark = MisaZo.Logic.Shop.GetPicWaterMark();
                        if ((WaterMark.Tables.Count > 0) && (WaterMark.Tables[0].Rows.Count > 0))
                        {
                            dr = WaterMark.Tables[0].Rows[0];
                            color = dr["PicPath"].ToString();
                            objectVal = dr["TextInfo"].ToString();

                            IsBlod = Util.ChangeStrToBool(dr["IsBlod"].ToString());
                            IsBlod = true;
                            fontColor = dr["WaterMarkColor"].ToString();
                            fontName = dr["FontFamily"].ToString();
                            // FontSize may be stored with a unit in any letter case: '14PX' is
                            // lowered to '14px', then stripped to '14'.
                            fontSize = ChangeStrToInt(dr["FontSize"].ToString().ToLower().Replace("px", ""));
                            shadowColor = dr["ShadowColor"].ToString();
                            location = dr["ShowLocation"].ToString();

                            // Transparency is parsed as a decimal and rounded to a whole number by
                            // the '0' format: '35.6' becomes '36', then 36.
                            tp = ChangeStrToInt(Util.ChangeStrToDecimal(dr["Transparency"].ToString()).ToString("0"));


                            // A true MarkType selects an image watermark; otherwise a text
                            // watermark is used.
                            WaterMarkType = ChangeStrToBool(dr["MarkType"].ToString()) ? "image" : "text";
                            //判断图片参数设置中是否设置了水印，若果有水印，则加上水印

                            WaterMark.Dispose();

                            FileInfo fileB = new FileInfo(HttpContext.Current.Server.MapPath(bigUrl));

                            FileInfo fileS = new FileInfo(HttpContext.Current.Server.MapPath(smallUrl));


                            fileExt = fileB.Extension;

                            string sfileExt = fileS.Extension;

                            // Only the large picture is watermarked. GetWaterMarkedPicPath takes
                            // its physical path and writes the resulting path into bigPic, while
                            // the small picture keeps its unmarked saved path.
                            GetWaterMarkedPicPath(HttpContext.Current.Server.MapPath(bigUrl), this.BigSideViewFolderName, out bigPic, true, true, WaterMarkType, objectVal, color, location, fontName, fontSize, IsBlod, fontColor, shadowColor, tp);
                            smallPic = smallUrl;

                        }
                        else
                        {
                            //弹出提示框       
                            Alert(-1, "对不起，图片水印参数表中，[" + languages + "]项还未处理,请在完成对应语言的参数项添加后继续本操作！");
                            return false;
                        }

                        #endregion
                    }
                    else
                    {
                        // Without watermarking, both saved paths are returned unchanged.
                        bigPic = bigUrl;
                        smallPic = smallUrl;
                    }

                    // Every '~/' is removed, so '~/up/a.jpg' is stored as 'up/a.jpg'.
                    bigPic = bigPic.Replace("~/", ""); smallPic = smallPic.Replace("~/", "");


                    picSize.Dispose(); WaterMark.Dispose();
                }
                else
                {
                    //弹出提示框       
                    Alert(-1, "对不起，图片参数表中，[" + languages + "]项还未处理,请在完成对应语言的参数项添加后继续本操作！");
                    return false;
                }



            }
            else
            {   //设置为缺省路径值                       
                // With no file, or an empty one, both paths fall back to GlobalDefaultPic, yet
                // false is returned, so the caller stores nothing.
                bigPic = GlobalDefaultPic; smallPic = GlobalDefaultPic;
                //弹出提示框
                Alert(-1, "对不起，您还未选择图片文件！");
                return false;
            }
            return true;
        }

    }
}
