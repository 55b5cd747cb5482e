/*
 * Loads one subscription record, chosen by the AutoId page parameter, into an edit form and saves
 * the edits. BindData fills the labels and boxes, with the checkbox showing the opposite of
 * IsCanceled. btnEdit_Click rebuilds the entity from the same controls, taking the id from
 * lblAutoId and inverting the checkbox back.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 页面功能:编辑订阅信息
    /// </summary>
    public partial class _SubscriptionInfo_Edit : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 132;
            base.Page_Load(sender, e);
        }

        protected override void BindData()
        {
            int AutoId = GetPageParamsAndToInt("AutoId");
            // A missing or unreadable AutoId arrives as the PageParamReadErrorParams sentinel and
            // shows the parameter error; a valid id with no row shows NonDataTip.
            if (AutoId != PageParamReadErrorParams)
            {
                using (System.Data.DataSet ds = Logic.Shop.GetSubScriptionInfo(AutoId))
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        System.Data.DataRow dr = ds.Tables[0].Rows[0];
                        lblAddingTime.Text = dr["AddingTime"].ToString();
                        lblAlteringTime.Text = dr["AlteringTime"].ToString();
                        lblAutoId.Text = dr["AutoId"].ToString();
                        txtBackRemarks.Text = dr["BackRemarks"].ToString();
                        txtEmail.Text = dr["Email"].ToString();
                        // Checked means active: a row whose IsCanceled reads as true leaves the
                        // box unchecked.
                        cbxStatus.Checked = !base.ChangeStrToBool(dr["IsCanceled"].ToString());
                    }
                    else {
                        NonDataTip();
                    }
                }

            }
            else
            {
                PageParamReadErrorTip();
            }
        }

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            MisaZo.Entity.SubscriptionInfo sub = new MisaZo.Entity.SubscriptionInfo();
            // The id is read back from the label BindData filled, not from the page parameter.
            sub.AutoId = ChangeStrToInt(lblAutoId.Text.Trim());
            sub.BackRemarks = txtBackRemarks.Text.Trim();
            sub.Email = txtEmail.Text.Trim();
            sub.IsCanceled = !cbxStatus.Checked;
            base.EditAlert(MisaZo.Logic.Shop.EditSubScriptionInfo(sub), null);
        }
    }
}
