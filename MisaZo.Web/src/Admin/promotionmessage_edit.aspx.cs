/*
 * Edits one promotion message. BindData loads the row for the autoid page parameter into the form,
 * keeps its id in lblAutoId and shows the adding and altering times as labels. btnEdit_Click reads
 * that id back, rebuilds a PromotionMessage from the edited fields and reports the result of
 * Shop.EditPromotionMessage through EditAlert.
 */
#region Using NameSpace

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
using MisaZo.Web.UI;
using MisaZo.Logic;

#endregion

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 促销讯息编辑
    /// </summary>
    public partial class _PromotionMessage_Edit : BackPageParent
    {
        #region Page_Load Event

        protected void Page_Load(object sender, EventArgs e)
        {
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 56;

            base.Page_Load(sender, e);
        }

        #endregion

        #region Bind Data

        protected override void BindData()
        {
            int _autoId = this.GetPageParamsAndToInt("autoid");
            // A value equal to PageParamReadErrorParams skips the lookup and shows the read-error
            // tip; an id with no row shows NonDataTip instead.
            if (_autoId != PageParamReadErrorParams)
            {
                using (DataSet ds = Shop.GetPromotionMessage(_autoId))
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        // The id written here is what btnEdit_Click parses back on postback to
                        // pick the record to update.
                        lblAutoId.Text = dr["AutoId"].ToString();
                        lblAddingTime.Text = dr["AddingTime"].ToString();
                        lblAlteringTime.Text = dr["AlteringTime"].ToString();
                        txtContent.Value = dr["Content"].ToString();
                        txtRemarks.Text = dr["Remarks"].ToString();
                        txtSortingValue.Text = dr["SortingValue"].ToString();
                        txtTitle.Text = dr["Title"].ToString();
                        // IsPublished arrives as text and is converted with ChangeStrToBool to
                        // tick the checkbox.
                        chkIsPublished.Checked = ChangeStrToBool(dr["IsPublished"].ToString());
                    }
                    else
                    {
                        this.NonDataTip();
                    }
                }
            }
            else
                this.PageParamReadErrorTip();
        }

        #endregion

        #region Edit Click Event

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            PromotionMessage _promotionMessage = new PromotionMessage();
            _promotionMessage.AutoId = Util.ChangeStrToInt(lblAutoId.Text.Trim());
            _promotionMessage.Content = txtContent.Value.Trim();
            _promotionMessage.IsPublished = chkIsPublished.Checked;
            _promotionMessage.Remarks = txtRemarks.Text.Trim();
            _promotionMessage.SortingValue = Util.ChangeStrToInt(txtSortingValue.Text.Trim());
            _promotionMessage.Title = txtTitle.Text.Trim();

            // The Shop result goes straight to EditAlert, which shows the outcome to the operator.
            this.EditAlert(Shop.EditPromotionMessage(_promotionMessage));
        }

        #endregion

    }
}
