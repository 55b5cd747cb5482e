/*
 * Adds one IP shielding rule. btnAdd_Click reads the IP, the shield flag, the start and end times
 * and the reason from the form. It tags the entry with the operator's language, passes it to
 * Shop.AddIPAccessConfig and reports the result through AddAlert. BindData is overridden with an
 * empty body, so nothing is loaded when the page opens.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Logic;
using MisaZo.Entity;

namespace MisaZo.Web.Admin
{
    public class _IPAccessConfig_Add : MisaZo.Web.UI.BackPageParent
    {
        protected HtmlForm form1;
        protected TextBox txtIpToShield;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected CheckBox chkIsShielded;
        protected HtmlInputText txtShieldStartTime;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected HtmlInputText txtShieldEndTime;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox txtShieldReason;
        protected Button btnAdd;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 87;
            base.Page_Load(sender, e);
        }
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            IPAccessConfig ipAccConf = new IPAccessConfig();
            ipAccConf.IpToShield = txtIpToShield.Text.Trim();
            ipAccConf.IsShielded = chkIsShielded.Checked;
            // Both times come from plain HTML inputs and are parsed by Util.ConvertToDateTime.
            // This handler does not check that the start comes before the end.
            ipAccConf.ShieldStartTime = Util.ConvertToDateTime(txtShieldStartTime.Value.Trim());
            ipAccConf.ShieldReason = txtShieldReason.Text.Trim();
            ipAccConf.ShieldEndTime = Util.ConvertToDateTime(txtShieldEndTime.Value.Trim());
            ipAccConf.Languages = this.ReadOperatorCurrLanguage();
            // AddAlert receives the add result directly.
            this.AddAlert(Shop.AddIPAccessConfig(ipAccConf));
        }
        protected override void BindData()
        {

        }
    }
}
