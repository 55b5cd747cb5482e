/*
 * Loads one delivery area by the "autoid" page parameter and saves changes to its name, sort value
 * and show status. BindData copies the record into the form and keeps its id in
 * ViewState["AutoId"]. btnEdit_Click reads that id back to build the DeliveryArea sent to
 * Shop.EditDeliveryArea, and shows the result with base.EditAlert.
 */
namespace MisaZo.Web.Admin
{
    using MisaZo.Common;
    using MisaZo.Entity;
    using MisaZo.Logic;
    using MisaZo.Web.UI;
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class _DeliveryArea_Edit : BackPageParent
    {
        private int autoid;
        protected Button btnEdit;
        protected CheckBox chkShowStatus;
        protected HtmlForm form1;
        protected Label lblAutoId;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox txtAreaName;
        protected TextBox txtSortingValue;

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            DeliveryArea t = new DeliveryArea();
            // The id comes from ViewState, which BindData sets only when it found the record.
            t.AutoId = Util.ChangeStrToInt(this.ViewState["AutoId"].ToString());
            // The area name is sent untrimmed, unlike the fields on the other edit pages.
            t.AreaName = this.txtAreaName.Text;
            t.ShowStatus = new bool?(this.chkShowStatus.Checked);
            t.SortingValue = Util.ChangeStrToInt(this.txtSortingValue.Text);
            base.EditAlert(Shop.EditDeliveryArea(t), null);
        }

        protected override void BindData()
        {
            int pageParamsAndToInt = base.GetPageParamsAndToInt("autoid");
            this.autoid = base.GetPageParamsAndToInt("autoid");
            // On an unreadable parameter or an empty result the form stays blank and
            // ViewState["AutoId"] is never set.
            if (pageParamsAndToInt != PageParamReadErrorParams)
            {
                DataSet set = Shop.GetDeliveryArea(pageParamsAndToInt, new bool?(true));
                if (set.Tables[0].Rows.Count > 0)
                {
                    DataRow row = set.Tables[0].Rows[0];
                    this.lblAutoId.Text = row["AutoId"].ToString();
                    // Stored trimmed, from the label text just filled, for the edit handler.
                    this.ViewState["AutoId"] = this.lblAutoId.Text.Trim();
                    this.txtAreaName.Text = row["AreaName"].ToString();
                    this.txtSortingValue.Text = row["SortingValue"].ToString();
                    this.chkShowStatus.Checked = Util.ChangeStrToBool(row["ShowStatus"].ToString());
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            base.IsNeedCheckRights = true;
            // Rights are set before base.Page_Load runs; 32 is the rights value this page passes.
            base.BrowerRightsIntValue = 32;
            base.Page_Load(sender, e);
        }
    }
}
