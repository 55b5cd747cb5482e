/*
 * Admin page for the picture-size settings: sixteen width and height values plus an
 * auto-adaptation flag. BindData reads the first row from Shop.GetPicSize, with no query
 * parameter, into the text boxes. btnEdit_Click copies the trimmed boxes into a PicSize object
 * tagged with the operator's current language and saves it with Shop.EditPicSize. It then reports
 * the result with EditAlert and calls Global.GetCachedData for "PicSize" in that language with
 * true as the third argument. Rights value 118 is set before the base load.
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
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 类名：[PicSize]修改页面
    /// </summary>
    public class _PicSize : MisaZo.Web.UI.BackPageParent
	{
		/// <summary>
		/// Each size box has its own RegularExpressionValidator; the server code does no numeric
		/// check of these values.
		/// </summary>
		protected HtmlForm form1;
		protected TextBox txtThumbnailWidth;
		protected RegularExpressionValidator RegularExpressionValidator1;
		protected TextBox txtThumbnailHeight;
		protected RegularExpressionValidator RegularExpressionValidator9;
		protected TextBox txtProSideViewWidth;
		protected RegularExpressionValidator RegularExpressionValidator2;
		protected TextBox txtProSideViewHeight;
		protected RegularExpressionValidator RegularExpressionValidator10;
		protected TextBox txtProBigPicWidth;
		protected RegularExpressionValidator RegularExpressionValidator3;
		protected TextBox txtProBigPicHeight;
		protected RegularExpressionValidator RegularExpressionValidator11;
		protected TextBox txtProSmallPicWidth;
		protected RegularExpressionValidator RegularExpressionValidator4;
		protected TextBox txtProSmallPicHeight;
		protected RegularExpressionValidator RegularExpressionValidator12;
		protected TextBox txtBrandPicWidth;
		protected RegularExpressionValidator RegularExpressionValidator5;
		protected TextBox txtBrandPicHeight;
		protected RegularExpressionValidator RegularExpressionValidator13;
		protected TextBox txtFLPicWidth;
		protected RegularExpressionValidator RegularExpressionValidator6;
		protected TextBox txtFLPicHeight;
		protected RegularExpressionValidator RegularExpressionValidator14;
		protected TextBox txtLogoWidth;
		protected RegularExpressionValidator RegularExpressionValidator7;
		protected TextBox txtLogoHeight;
		protected RegularExpressionValidator RegularExpressionValidator15;
		protected TextBox txtDeliveryPicWidth;
		protected RegularExpressionValidator RegularExpressionValidator8;
		protected TextBox txtDeliveryPicHeight;
		protected RegularExpressionValidator RegularExpressionValidator16;
		protected CheckBox chkAutoAdaptation;
		protected Button btnEdit;

		protected void Page_Load(object sender, EventArgs e)
		{
			IsNeedCheckRights = true;
            // The rights flags are set first because base.Page_Load is called last in this method.
            BrowerRightsIntValue = 118;
			base.Page_Load(sender, e);

		}

		#region 控件事件
		/// <summary>
		/// All sixteen sizes are saved as trimmed text. Their format is enforced only by the
		/// regular expression validators on the page.
		/// </summary>
		protected void btnEdit_Click(object sender, EventArgs e)
		{
			PicSize PicSize = new PicSize();
			// Each property is filled from the control of the same name. An empty box is saved as
			// an empty string rather than skipped.
			PicSize.AutoAdaptation = chkAutoAdaptation.Checked;
			PicSize.BrandPicHeight = txtBrandPicHeight.Text.Trim();
			PicSize.BrandPicWidth = txtBrandPicWidth.Text.Trim();
			PicSize.DeliveryPicHeight = txtDeliveryPicHeight.Text.Trim();
			PicSize.DeliveryPicWidth = txtDeliveryPicWidth.Text.Trim();
			PicSize.FLPicHeight = txtFLPicHeight.Text.Trim();
			PicSize.FLPicWidth = txtFLPicWidth.Text.Trim();
			PicSize.LogoHeight = txtLogoHeight.Text.Trim();
			PicSize.LogoWidth = txtLogoWidth.Text.Trim();
			PicSize.ProBigPicHeight = txtProBigPicHeight.Text.Trim();
			PicSize.ProBigPicWidth = txtProBigPicWidth.Text.Trim();
			PicSize.ProSideViewHeight = txtProSideViewHeight.Text.Trim();
			PicSize.ProSideViewWidth = txtProSideViewWidth.Text.Trim();
			PicSize.ProSmallPicHeight = txtProSmallPicHeight.Text.Trim();
			PicSize.ProSmallPicWidth = txtProSmallPicWidth.Text.Trim();
			PicSize.ThumbnailHeight = txtThumbnailHeight.Text.Trim();
			PicSize.ThumbnailWidth = txtThumbnailWidth.Text.Trim();

			// The settings are stored per operator language, so each language keeps its own set of
			// sizes.
			PicSize.Languages = ReadOperatorCurrLanguage();

            // EditAlert runs before the cache call, and the cache call runs whatever EditPicSize
            // returned.
            EditAlert(MisaZo.Logic.Shop.EditPicSize(PicSize), null);
            // Passing the language stored on the entity keeps the cache call on the same language
            // as the saved record. The true argument is passed on every save.
            MisaZo.Config.Global.GetCachedData("PicSize", PicSize.Languages, true);
		}
		#endregion

		/// <summary>
		/// 进行读值
		/// 获取[PicSize]对象值
		/// </summary>
		protected override void BindData()
		{

			// There is a single settings record: every column is read and only the first row is
			// used.
			PicSize PicSize = new PicSize();

			PicSize.ColumnList = "*";
			// PageIndex is set to 0, unlike the list pages, which take it from PageIndex().
			PicSize.PageIndex = 0;

			// Unlike the edit pages, no "autoid" query value is read. The lookup uses only the
			// ColumnList and PageIndex set above.
			DataSet DS = MisaZo.Logic.Shop.GetPicSize(PicSize);

			try
			{
				// If no row exists, the fields stay empty and no tip is shown, unlike the edit
				// pages.
				if (DS.Tables[0].Rows.Count > 0)
				{
					DataRow DR = DS.Tables[0].Rows[0];
					// Values are copied back as stored text, so a size saved as "120" shows as
					// "120" again. The column names match the entity properties written in
					// btnEdit_Click.
					txtBrandPicHeight.Text	= DR["BrandPicHeight"].ToString();
					txtBrandPicWidth.Text	= DR["BrandPicWidth"].ToString();
					txtDeliveryPicHeight.Text	= DR["DeliveryPicHeight"].ToString();
					txtDeliveryPicWidth.Text	= DR["DeliveryPicWidth"].ToString();
					txtFLPicHeight.Text	= DR["FLPicHeight"].ToString();
					txtFLPicWidth.Text	= DR["FLPicWidth"].ToString();
					txtLogoHeight.Text	= DR["LogoHeight"].ToString();
					txtLogoWidth.Text	= DR["LogoWidth"].ToString();
					txtProBigPicHeight.Text	= DR["ProBigPicHeight"].ToString();
					txtProBigPicWidth.Text	= DR["ProBigPicWidth"].ToString();
					txtProSideViewHeight.Text	= DR["ProSideViewHeight"].ToString();
					txtProSideViewWidth.Text	= DR["ProSideViewWidth"].ToString();
					txtProSmallPicHeight.Text	= DR["ProSmallPicHeight"].ToString();
					txtProSmallPicWidth.Text	= DR["ProSmallPicWidth"].ToString();
					txtThumbnailHeight.Text	= DR["ThumbnailHeight"].ToString();
					txtThumbnailWidth.Text	= DR["ThumbnailWidth"].ToString();
					// The flag is stored as text and turned into a bool with ChangeStrToBool.
					chkAutoAdaptation.Checked	= ChangeStrToBool(DR["AutoAdaptation"].ToString());
				}
			}
			finally
			{
				// The finally block runs even if a column read throws, and it disposes the data
				// set once one exists.
				if (DS != null)
				{
					DS.Dispose();
				}
			}
		}

	}
}
