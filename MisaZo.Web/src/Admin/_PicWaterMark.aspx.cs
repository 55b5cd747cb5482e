/*
 * Edits the single image watermark setting. BindData fills the two color lists from the known
 * color names and loads the first stored watermark row into the form. It also keeps the current
 * image path in ViewState. On save, btnEdit_Click builds a PicWaterMark from the form, and
 * GetPicPath uses that saved path either to keep the old image or to replace it with a new upload.
 * After the edit alert, Global.GetCachedData is called for the operator's language with true as
 * its third argument.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using MisaZo.Common;
using MisaZo.Web.UI;
using MisaZo.Entity;
using MisaZo.Config;

namespace MisaZo.Web.Admin
{
	/// <summary>
	/// 修改图片水印信息
	/// </summary>
	public partial class _PicWaterMark : BackPageParent
    {
        #region 初始化数据

        protected void Page_Load(object sender, EventArgs e)
        {
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 121;
            base.Page_Load(sender, e);
        } 
        #endregion

        #region 绑定数据
        /// <summary>目录：绑定数据
        /// </summary>
        protected override void BindData()
        {
            // The list is cleared first, so the count check below always passes and the colors are
            // filled again on every bind.
            this.ddlFontColor.Items.Clear();//先清空
            if (ddlFontColor.Items.Count <= 0)
            {
                // The comma-separated color names are split again on each pass of the loop. Each
                // name becomes an item whose inline style uses that name as its background color,
                // so a name such as Red is shown on a red background.
                for (int i = 0; i < GetKnownColorName().Split(',').Length; i++)
                {
                    ListItem item = new ListItem(GetKnownColorName().Split(',')[i]);
                    item.Attributes.Add("style", "background-color:" + item.Text.Trim());
                    ddlFontColor.Items.Add(item);
                }
            }//未填充数据则开始填充

            // The shadow color list is filled in the same way as the font color list.
            this.ddlShadowColor.Items.Clear();//先清空
            if (ddlShadowColor.Items.Count <= 0)
            {
                for (int i = 0; i < GetKnownColorName().Split(',').Length; i++)
                {
                    ListItem item = new ListItem(GetKnownColorName().Split(',')[i]);
                    item.Attributes.Add("style", "background-color:" + item.Text.Trim());
                    ddlShadowColor.Items.Add(item);
                }
            }//未填充数据则开始填充


            PicWaterMark waterMarkInfo = new PicWaterMark();
            waterMarkInfo.ColumnList = "*";


            string property = string.Empty;

            // Only the first row of the result is used. If there are no rows, the form keeps its
            // defaults and the saved path becomes an empty string.
            using (DataSet dsWaterMark = Logic.Shop.GetPicWaterMark(waterMarkInfo))
            {
                if (dsWaterMark.Tables[0].Rows.Count > 0)
                {
                    DataRow rowWaterMark = dsWaterMark.Tables[0].Rows[0];
                    SetSelectedItemByText(ddlFontColor, rowWaterMark["WaterMarkColor"].ToString());
                    SetSelectedItemByText(ddlShadowColor, rowWaterMark["ShadowColor"].ToString());
                    //图片预览
                    this.ViewState["PicPath"] = rowWaterMark["PicPath"].ToString();
                    this.imgPicPath.Src = rowWaterMark["PicPath"].ToString().Trim();
                    this.txtTextInfo.Text = rowWaterMark["TextInfo"].ToString();
                    this.chkIsBlod.Checked = ChangeStrToBool(rowWaterMark["IsBlod"].ToString());
                    property = rowWaterMark["MarkType"].ToString();
                    // MarkType is turned into a bool and then back into a string, so the selected
                    // value matched in the list is the bool's text, such as "True" or "False".
                    SetSelectedItem(rblMarkType, ChangeStrToBool(property).ToString());
                    SetSelectedItem(rblShowLocation, rowWaterMark["ShowLocation"].ToString());
                    SetSelectedItem(ddlFontFamily, rowWaterMark["FontFamily"].ToString());
                    SetSelectedItem(ddlFontSize, rowWaterMark["FontSize"].ToString());
                    // Transparency is shown as stored. On save it is read back with
                    // ChangeStrToDecimal.
                    this.txtTransparency.Text = rowWaterMark["Transparency"].ToString();
                }
                else
                    this.ViewState["PicPath"] = string.Empty;
            }
        }
        #endregion

        #region 修改水印
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            //实体
            PicWaterMark waterMark = new PicWaterMark();
            waterMark.FontFamily = ddlFontFamily.SelectedValue.Trim();
            waterMark.FontSize = ddlFontSize.SelectedValue.Trim();
            waterMark.IsBlod = chkIsBlod.Checked;
            waterMark.Languages = ReadOperatorCurrLanguage();
            waterMark.MarkType = ChangeStrToBool(this.rblMarkType.SelectedValue.Trim());
            // GetPicPath may store a new uploaded file and delete the old one before the entity is
            // saved.
            waterMark.PicPath = GetPicPath();
            waterMark.ShadowColor = ddlShadowColor.SelectedValue.Trim();
            waterMark.ShowLocation = rblShowLocation.SelectedValue.Trim();
            waterMark.TextInfo = this.txtTextInfo.Text.Trim();
            waterMark.Transparency = ChangeStrToDecimal(this.txtTransparency.Text.Trim());
            waterMark.WaterMarkColor = ddlFontColor.SelectedValue.Trim();

            base.EditAlert(Logic.Shop.EditPicWaterMark(waterMark), null);
            // Uses the language stored on the entity, so the call affects only the language that
            // was just edited.
            Global.GetCachedData("PicWaterMark", waterMark.Languages, true);
        }

        /// <summary>
        /// 获取水印图片地址
        /// </summary>
        private string GetPicPath()
        {
            // If ViewState has no saved path, the cached "PicWatermark" entry for the current
            // language supplies one. If that entry is null, the path is an empty string.
            if (this.ViewState["PicPath"] == null)
            {
                PicWaterMark search = new PicWaterMark();
                search = (PicWaterMark)Global.GetCachedData("PicWatermark", ReadOperatorCurrLanguage());
                if (search != null)
                    this.ViewState["PicPath"] = search.PicPath;
                else
                    this.ViewState["PicPath"] = string.Empty;
            }
            string picPath = this.ViewState["PicPath"].ToString();
            // When a non-empty file is posted, it is stored with GetOriPicUrl under the watermark
            // icon folder and shown in the preview. The previous file, mapped from the old
            // ViewState path, is then deleted. With no file, the old path is returned unchanged.
            if (this.filePicPath.PostedFile != null && this.filePicPath.PostedFile.ContentLength > 0)
            {
                picPath = base.GetOriPicUrl(this.filePicPath.PostedFile, waterMarkIconFolderName);
                this.imgPicPath.Src = picPath;
                //删除原文件
                base.DeleteFile(Server.MapPath(this.ViewState["PicPath"].ToString()));
            }

            return picPath;
        } 
        #endregion

    }
}
