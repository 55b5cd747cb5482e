/*
 * Loads one activity record into an edit form and saves the edited values back. BindData reads the
 * autoid page parameter, fetches the row through MisaZo.Logic.Shop.GetActivity and fills the
 * controls. btnEdit_Click rebuilds an Activity from those controls, rejects a start time later
 * than the end time, and passes the EditActivity result to EditAlert. The record id travels
 * between the two methods through lblAutoId rather than being read again from the request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Web.UI;
using MisaZo.Entity;

namespace MisaZo.Web.Admin
{
    public class _Activity_Edit : BackPageParent
    {
        protected HtmlForm form1;
        protected Label lblAutoId;
        protected TextBox txtTitle;
        protected RequiredFieldValidator rfvTitle;
        protected HtmlInputText txtStartTime;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected HtmlInputText txtEndTime;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox txtBottomConsumeCost;
        protected RequiredFieldValidator rfvConsumeNum;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected FredCK.FCKeditorV2.FCKeditor FCKeditor1;
        protected TextBox txtRemarks;
        protected Button btnEdit;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both rights settings are assigned before the base Page_Load is called, so they are
            // already in place when it runs.
            base.IsNeedCheckRights = true;
            base.BrowerRightsIntValue = 11;
            base.Page_Load(sender, e);
        }

        protected override void BindData()
        {
            int ID = base.GetPageParamsAndToInt("autoid");
            // An id equal to PageParamReadErrorParams skips the lookup and shows
            // PageParamReadErrorTip instead.
            if (ID != PageParamReadErrorParams)
            {
                DataSet AvatarDataSet = MisaZo.Logic.Shop.GetActivity(ID);
                try
                {
                    // Only the first row is used; an empty table shows NonDataTip and leaves the
                    // controls unfilled.
                    if (AvatarDataSet.Tables[0].Rows.Count > 0)
                    {
                        DataRow AvatarDataRow = AvatarDataSet.Tables[0].Rows[0];
                        this.lblAutoId.Text = AvatarDataRow["autoid"].ToString();
                        this.txtBottomConsumeCost.Text = AvatarDataRow["BottomConsumeCost"].ToString();
                        this.FCKeditor1.Value = AvatarDataRow["content"].ToString();
                        // The yyyy-MM-dd format drops any time of day stored in the row.
                        this.txtEndTime.Value = base.ConvertToDateTime(AvatarDataRow["endtime"].ToString()).ToString("yyyy-MM-dd");
                        this.txtRemarks.Text = AvatarDataRow["remarks"].ToString();
                        this.txtTitle.Text = AvatarDataRow["Title"].ToString();
                        this.txtStartTime.Value = base.ConvertToDateTime(AvatarDataRow["starttime"].ToString()).ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        base.NonDataTip();
                    }
                }
                finally
                {
                    // The finally block disposes the DataSet even if reading a column throws.
                    if (AvatarDataSet != null)
                        AvatarDataSet.Dispose();
                }
            }
            else
            {
                base.PageParamReadErrorTip();
            }
        }

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            Activity ActivityValue = new Activity();
            ActivityValue.AutoId = MisaZo.Common.Util.ChangeStrToInt(this.lblAutoId.Text.Trim());
            ActivityValue.Content = this.FCKeditor1.Value;
            ActivityValue.EndTime = MisaZo.Common.Util.ConvertToDateTime(this.txtEndTime.Value.Trim());
            ActivityValue.StartTime = MisaZo.Common.Util.ConvertToDateTime(this.txtStartTime.Value.Trim());
            ActivityValue.BottomConsumeCost = MisaZo.Common.Util.ChangeStrToDecimal(this.txtBottomConsumeCost.Text.Trim());
            ActivityValue.Remarks = this.txtRemarks.Text.Trim();
            ActivityValue.Title = this.txtTitle.Text.Trim();
            // DateTime.Compare above zero means the start is later than the end, while equal times
            // pass. For example, a start one day after the end sends -1 and the message that the
            // start time may not be after the end time to AddAlert, and the return keeps
            // EditActivity from running.
            if (DateTime.Compare(ActivityValue.StartTime, ActivityValue.EndTime) > 0)
            {
                base.AddAlert(-1, "[起始时间]不可以在[结束时间]之后");
                return;
            }
            base.EditAlert(MisaZo.Logic.Shop.EditActivity(ActivityValue), null);
        }
    }
}
