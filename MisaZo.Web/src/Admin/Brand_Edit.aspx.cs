/*
 * Edits one brand. BindData reads the autoid page parameter, loads that brand and fills the form,
 * and btnEdit_Click writes the form back through Shop.EditBrand. The stored picture paths pass
 * between the two in ViewState, so the save handler needs BindData to have filled them on an
 * earlier request. GetPicPath then settles the final big and small picture paths from the uploads,
 * the stored paths and the display-mode checkbox, and the save runs only when it returns true.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;

using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 修改品牌信息
    /// </summary>
    public class _Brand_Edit : BackPageParent
    {
        #region 页面控件字段
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox cbxDisplayMode;
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox cbxAutoSnail;
        protected System.Web.UI.HtmlControls.HtmlInputFile fileBrandPic;
        protected System.Web.UI.HtmlControls.HtmlInputFile fileSmallBrandPic;
        protected System.Web.UI.HtmlControls.HtmlImage imgOld;
        protected System.Web.UI.WebControls.Label lblAutoId;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox txtFirmSiteUrl;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.WebControls.TextBox txtSortingValue;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.CheckBox cbxIsRecommend;
        protected FredCK.FCKeditorV2.FCKeditor txtBriefintro;
        protected System.Web.UI.WebControls.Label lblAddingTime;
        protected System.Web.UI.WebControls.Button btnEdit;
        #endregion

        #region ------- 事件
		/// <summary>
		/// 页面载入事件处理
		/// </summary>
		/// <param name="sender">事件来源</param>
		/// <param name="e">参数</param>
		protected void Page_Load(object sender, EventArgs e)
		{
			//检查登录状态
			this.IsNeedCheckRights = true;

			//设置权限值
			this.BrowerRightsIntValue = 24;

			base.Page_Load(sender, e);
		}


		/// <summary>
        /// 绑定
		/// </summary>
		protected override void BindData()
		{
			// A missing or unreadable autoid comes back equal to PageParamReadErrorParams, which
			// leads to PageParamReadErrorTip instead of a lookup.
			int id =  base.GetPageParamsAndToInt("autoid");

			if (id != PageParamReadErrorParams)
			{
                DataSet ds = Shop.GetBrand(id);
                // Assumes GetBrand returns at least one table; an empty first table shows
                // NonDataTip.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = ds.Tables[0].Rows[0];

                    // lblAutoId holds the id that btnEdit_Click reads back on save.
                    this.lblAutoId.Text = dr["autoid"].ToString();
                    this.lblAddingTime.Text = dr["addingtime"].ToString();
                    this.txtBriefintro.Value = dr["BriefIntro"].ToString();
                    this.txtFirmSiteUrl.Text = dr["FirmSiteUrl"].ToString();
                    this.txtName.Text = dr["name"].ToString();
                    this.txtSortingValue.Text = dr["sortingvalue"].ToString();
                    imgOld.Src = dr["BrandPic"].ToString();
                    // Both picture paths are kept in ViewState because btnEdit_Click passes them
                    // to GetPicPath as the current pictures; if they were missing, the ToString
                    // calls there would throw.
                    ViewState["BrandPic"] = dr["BrandPic"].ToString();
                    ViewState["SmallBrandPic"] = dr["SmallBrandPic"].ToString();
                    this.cbxIsRecommend.Checked = ChangeStrToBool(dr["IsRecommended"].ToString());
                    this.cbxDisplayMode.Checked = ChangeStrToBool(dr["DisplayMode"].ToString());
                    // The two script calls show or hide the big and small picture rows according
                    // to DisplayMode, so the form opens in the same state as the checkbox.
                    ExecuteServerScript("handleparentbig", "$('parent').style.display=" + (cbxDisplayMode.Checked ? "''" : "'none'"));
                    ExecuteServerScript("handleparentsmall", "$('smallpicrow').style.display=" + (cbxDisplayMode.Checked ? "''" : "'none'"));
                    ds.Dispose();
                }
                else
                {
                    base.NonDataTip();
                }
			}
			else
			{
				base.PageParamReadErrorTip();
			}

		}



		protected void btnEdit_Click(object sender, System.EventArgs e)
		{
            string bigPicPath = string.Empty;
            string bigPicSmall = string.Empty;

			Brand bd = new Brand();
			// The id is read back from the label rather than from the query string.
			bd.AutoId = Util.ChangeStrToInt(this.lblAutoId.Text.Trim());
			bd.Name = this.txtName.Text.Trim();
			bd.BriefIntro = this.txtBriefintro.Value.Trim();
			bd.FirmSiteUrl = this.txtFirmSiteUrl.Text.Trim();
            bd.SortingValue = Util.ChangeStrToInt(this.txtSortingValue.Text.Trim());
            bd.DisplayMode = this.cbxDisplayMode.Checked;
            bd.IsRecommended = this.cbxIsRecommend.Checked;
            // GetPicPath fills bigPicPath and bigPicSmall through out parameters. It works from
            // the two file inputs, the stored paths, the folder names, cbxDisplayMode,
            // cbxAutoSnail, the preview image and the default picture; on false nothing is saved.
            if (GetPicPath(out bigPicPath, out bigPicSmall, this.fileBrandPic, this.fileSmallBrandPic,
                this.ViewState["BrandPic"].ToString(), this.ViewState["SmallBrandPic"].ToString(),
                this.BrandBigPicFolderName, this.BrandSmallPicFolderName, this.cbxDisplayMode.Checked,
                this.cbxAutoSnail, this.imgOld, this.DefaultBrandPic
                ))
            {
                bd.BrandPic = bigPicPath;
                bd.SmallBrandPic = bigPicSmall;

                // EditAlert receives Shop.EditBrand's int result to report the outcome.
                EditAlert(Shop.EditBrand(bd));
            }
		}

		protected void btnBack_Click(object sender, System.EventArgs e)
		{
		}
        #endregion

    }
}
