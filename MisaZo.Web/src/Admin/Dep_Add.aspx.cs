/*
 * Adds a department. BindData fills the parent-department dropdown through Shop.GetDepName. The
 * add button builds a Department from the trimmed name and remarks, the chosen parent id and an
 * empty rights list, then shows the result of Shop.AddDepartment through MsgBox.AddAlert. Rights
 * value 172 gates the page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Web.UI;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Common;
namespace MisaZo.Web.Admin
{
    public class MisaZo_Dep_Add : BackPageParent
    {
        protected HtmlForm form1;
        protected DropDownList ddlDepName;
        protected TextBox txtDepName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtRemarks;
        protected Button btnAdd;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 172;
            base.Page_Load(sender, e);
        }
        protected override void BindData()
        {
            Shop.GetDepName(this.ddlDepName);
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Department myDepart = new Department();
            myDepart.DepName = this.txtDepName.Text.Trim();
            // The dropdown's value text becomes ParentDepId through Util.ChangeStrToInt, and
            // RightsList is set to an empty string instead of being left unset.
            myDepart.ParentDepId = Util.ChangeStrToInt(this.ddlDepName.SelectedValue.Trim());
            myDepart.RightsList = "";
            myDepart.Remarks = this.txtRemarks.Text.Trim();
            MsgBox.AddAlert(MisaZo.Logic.Shop.AddDepartment(myDepart), null);
        }
    }
}
