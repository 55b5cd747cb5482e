/*
 * Admin page for editing one news item. BindData reads the autoid parameter and loads the record
 * through Shop.GetNews. It fills the text boxes, check boxes, the FCKeditor content and the adding
 * and altering time labels. btnEdit_Click copies the editable fields into a MisaZo.Entity.News,
 * keyed by the id kept in lblAutoId, and hands it to Shop.EditNews, passing the result to
 * EditAlert. The two time labels are only displayed and are not sent back on save.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
	public class _News_Edit : BackPageParent
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Label lblAutoId;
		protected System.Web.UI.WebControls.TextBox txtViewNumber;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.TextBox txtSortingValue;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.TextBox txtPublisher;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.TextBox txtOrigin;
		protected System.Web.UI.WebControls.CheckBox chkIsPublished;
		protected System.Web.UI.WebControls.CheckBox chkIsTop;
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected FredCK.FCKeditorV2.FCKeditor txtContent;
		protected System.Web.UI.WebControls.Label lblAddingTime;
		protected System.Web.UI.WebControls.Label lblAlteringTime;
		protected System.Web.UI.WebControls.Button btnEdit;

		protected void Page_Load(object sender, System.EventArgs e)
		{
            // The rights flags, with browsing right 72, are set before base.Page_Load is called so
            // they are in place during that call.
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 72;

            base.Page_Load(sender, e);
		}
		
		protected void btnEdit_Click(object sender, System.EventArgs e)
		{
			MisaZo.Entity.News entity = new MisaZo.Entity.News();

			// The key is read back from lblAutoId, which BindData filled from the record's AutoId
			// column.
			entity.AutoId = Util.ChangeStrToInt(lblAutoId.Text.Trim());
			entity.Content = txtContent.Value.Trim();
			entity.IsPublished = chkIsPublished.Checked;
			entity.IsTop = chkIsTop.Checked;
			entity.Origin = txtOrigin.Text.Trim();
			entity.Publisher = txtPublisher.Text.Trim();
			// Sorting value and view count are turned from box text into integers by
			// Util.ChangeStrToInt.
			entity.SortingValue = Util.ChangeStrToInt(txtSortingValue.Text.Trim());
			entity.Title = txtTitle.Text.Trim();
			entity.ViewNumber = Util.ChangeStrToInt(txtViewNumber.Text.Trim());

			EditAlert(Shop.EditNews(entity), null);
		}

		protected override void BindData()
		{
            int autoId = GetPageParamsAndToInt("autoid");

            #region 参数是否传递
            // A parameter that could not be read equals PageParamReadErrorParams; the error tip is
            // shown and the form is not filled.
            if (autoId == PageParamReadErrorParams)
            {
                PageParamReadErrorTip();
                return;
            }
            #endregion

            using (DataSet ds = Shop.GetNews(autoId))
            {
                #region 是否有记录
                // Only the first row of the first table is bound; a table with no rows shows
                // NonDataTip instead.
                if (ds.Tables[0].Rows.Count <= 0)
                {
                    NonDataTip();
                    return;
                }
                #endregion

                #region 绑定新闻数据
                DataRow Driw = ds.Tables[0].Rows[0];

                lblAutoId.Text = Driw["AutoId"].ToString();
                lblAddingTime.Text = Driw["AddingTime"].ToString();
                lblAlteringTime.Text = Driw["AlteringTime"].ToString();
                txtContent.Value = Driw["Content"].ToString();
                txtOrigin.Text = Driw["Origin"].ToString();
                txtPublisher.Text = Driw["Publisher"].ToString();
                txtSortingValue.Text = Driw["SortingValue"].ToString();
                txtTitle.Text = Driw["Title"].ToString();
                txtViewNumber.Text = Driw["ViewNumber"].ToString();
                // IsPublished and IsTop arrive as strings and are turned into check states by
                // Util.ChangeStrToBool.
                chkIsPublished.Checked = Util.ChangeStrToBool(Driw["IsPublished"].ToString());
                chkIsTop.Checked = Util.ChangeStrToBool(Driw["IsTop"].ToString());

                #endregion
            }
        }
	}
}
