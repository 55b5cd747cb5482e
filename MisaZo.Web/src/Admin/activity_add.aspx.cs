/*
 * Backs the admin page that creates an activity. Page_Load sets the rights check and then hands
 * off to the base page. The add button copies the form fields into an Activity and rejects a start
 * time later than the end time; otherwise it passes the result of Shop.AddActivity to AddAlert.
 */
#region Using NameSpace

using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Config;
using MisaZo.Entity;
using MisaZo.Web.UI;
using MisaZo.Logic;
using MisaZo.Common;

#endregion

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 活动添加
    /// </summary>
    public partial class _Activity_Add : BackPageParent
    {
        #region Page_Load Event

        protected void Page_Load(object sender, EventArgs e)
        {
            // The rights flags are assigned before base.Page_Load is called, so they already hold
            // their values when it runs.
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 10;
            base.Page_Load(sender, e);
        }

        #endregion

        #region Add Click Event

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Activity _act = new Activity();
            _act.Content = txtContent.Value;
            _act.EndTime = Util.ConvertToDateTime(txtEndTime.Value.Trim());
            _act.StartTime = Util.ConvertToDateTime(txtStartTime.Value.Trim());
            _act.BottomConsumeCost = Util.ChangeStrToDecimal(txtBottomConsumeCost.Text.Trim());
            _act.Remarks = txtRemarks.Text.Trim();
            _act.Languages = this.ReadOperatorCurrLanguage();
            _act.Title = txtTitle.Text.Trim();
            // DateTime.Compare is positive only when StartTime is strictly later than EndTime, so
            // equal start and end times pass and are saved; the alert text says the start time may
            // not be after the end time.
            if (DateTime.Compare(_act.StartTime, _act.EndTime) > 0)
            {
                this.AddAlert(-1, "[起始时间]不可以在[结束时间]之后");
            }
            else
                this.AddAlert(Shop.AddActivity(_act));
        }

        #endregion
    }
}
