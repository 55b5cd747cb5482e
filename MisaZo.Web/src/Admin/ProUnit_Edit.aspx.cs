/*
 * Edits one product unit record. BindData reads the autoid page parameter, loads the row through
 * GetProUnit and fills the labels and text boxes. btnEdit_Click builds a ProUnit from the edited
 * fields and passes the EditProUnit result to EditAlert. The id used for saving comes back from
 * lblAutoId, which BindData filled.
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
    public class _ProUnit_Edit : BackPageParent
    {
        protected HtmlForm form1;
        protected Label lblAutoId;
        protected TextBox txtUnitName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtSummary;
        protected TextBox txtRemarks;
        protected Label lblAddingTime;
        protected Label lblAlteringTime;
        protected Button btnEdit;

        protected void Page_Load(object sender, EventArgs e)
        {
            base.IsNeedCheckRights = true;
            base.BrowerRightsIntValue = 52;
            base.Page_Load(sender, e);
        }

        protected void btnEdit_Click(object sender, EventArgs e)
        {           
            // Only the id, unit name, summary and remarks are sent; the adding and altering times
            // are shown but not written back.
            ProUnit ObjInstance = new ProUnit();
            ObjInstance.AutoId = MisaZo.Common.Util.ChangeStrToInt(this.lblAutoId.Text.Trim());
            ObjInstance.Remarks = this.txtRemarks.Text.Trim();
            ObjInstance.Summary = this.txtSummary.Text.Trim();
            ObjInstance.UnitName = this.txtUnitName.Text.Trim();
            base.EditAlert(MisaZo.Logic.Shop.EditProUnit(ObjInstance), null);
        }

        protected override void BindData()
        {
            int ID = base.GetPageParamsAndToInt("autoid");
            // An id equal to PageParamReadErrorParams skips the lookup and shows
            // PageParamReadErrorTip.
            if (ID != PageParamReadErrorParams)
            {
                DataSet AvatarDataSet = MisaZo.Logic.Shop.GetProUnit(ID);              
                // Only the first row is used; with no rows, NonDataTip is shown instead.
                if (AvatarDataSet.Tables[0].Rows.Count > 0)
                {
                    DataRow AvatarDataRow = AvatarDataSet.Tables[0].Rows[0];
                    // The timestamps are shown in the DataRow value's default string form, with no
                    // date format applied.
                    this.lblAddingTime.Text = AvatarDataRow["AddingTime"].ToString();
                    this.lblAlteringTime.Text = AvatarDataRow["AlteringTime"].ToString();
                    this.lblAutoId.Text = AvatarDataRow["AutoId"].ToString();
                    this.txtRemarks.Text =AvatarDataRow["Remarks"].ToString();
                    this.txtSummary.Text = AvatarDataRow["Summary"].ToString();
                    this.txtUnitName.Text = AvatarDataRow["UnitName"].ToString();
                    // Disposal happens after every column has been copied into the controls.
                    AvatarDataSet.Dispose();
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
    }
}
