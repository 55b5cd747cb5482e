/*
 * Admin page for editing one navigation item. BindData fills the nav-type drop-down. It then loads
 * the row named by the "autoid" query value into the editor, checkbox and labels, or shows a tip
 * when the value can't be read or no row exists. On postback, btnEdit_Click reads the controls
 * back and passes a NavItems object to Shop.EditNavItems, and EditAlert reports the result.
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
    /// 类名：[NavItems]修改页面
    /// </summary>
    public class _NavItems_Edit : MisaZo.Web.UI.BackPageParent
    {
        protected HtmlForm form1;
        protected Label lblAutoid;
        protected DropDownList ddlNavTypeId;
        protected FredCK.FCKeditorV2.FCKeditor txtContent;
        protected CheckBox chkIsPublished;
        protected Label lblAddingTime;
        protected Label lblAlteringTime;
        protected Button btnEdit;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both rights settings are assigned before base.Page_Load is called, so they already
            // hold when the base load runs.
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 92;
            base.Page_Load(sender, e);
        }

        #region 控件事件
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            // AddingTime and AlteringTime are not set here; the page shows them only as labels.
            NavItems NavItems = new NavItems();
			// The id is read back from the label that BindData filled.
			NavItems.Autoid = Util.ChangeStrToInt(lblAutoid.Text.Trim());
			// The editor value is trimmed, then saved as the HTML content.
			NavItems.Content = txtContent.Value.Trim();
			NavItems.IsPublished = chkIsPublished.Checked;
			// The nav type comes from the drop-down's selected value.
			NavItems.navID = Util.ChangeStrToInt(ddlNavTypeId.SelectedValue.Trim());

            // The value returned by EditNavItems goes straight to EditAlert, with null as the
            // second argument.
            EditAlert(MisaZo.Logic.Shop.EditNavItems(NavItems), null);
        }
        #endregion

        /// <summary>
        /// 进行读值
        /// 获取[NavItems]对象值
        /// </summary>
        protected override void BindData()
        {
            NavType nav = new NavType();
            // Only the two columns the drop-down uses are requested: NavName as the text and
            // AutoId as the value.
            nav.ColumnList = "[AutoId],[NavName]";
            nav.PageIndex = 0;
            // The list is filled before the record is read, because SetSelectedItem below can only
            // select a NavId that is already in it.
            BindCtrlDDL(MisaZo.Logic.Shop.GetNavType(nav), "NavName", "AutoId", ddlNavTypeId);
            int PSID = GetPageParamsAndToInt("autoid");
            if (PSID != PageParamReadErrorParams)
            {
                DataSet DS = MisaZo.Logic.Shop.GetNavItems(PSID);

                try
                {
                    if (DS.Tables[0].Rows.Count > 0)
                    {
                        DataRow DR = DS.Tables[0].Rows[0];

																	lblAddingTime.Text= DR["AddingTime"].ToString();
																	lblAlteringTime.Text= DR["AlteringTime"].ToString();
																	lblAutoid.Text= DR["AutoId"].ToString();
																	txtContent.Value= DR["Content"].ToString();
																	// The stored NavId is selected in the drop-down
																	// through SetSelectedItem.
																	SetSelectedItem(ddlNavTypeId, DR["NavId"].ToString());
																	chkIsPublished.Checked= ChangeStrToBool(DR["IsPublished"].ToString());
                    }
                    else
                    {
                        NonDataTip();
                    }
                }

                finally
                {
                    if (DS != null)
                    { DS.Dispose(); }
                }
            }

            else
            {
                PageParamReadErrorTip();
            }
        }
    }
}
