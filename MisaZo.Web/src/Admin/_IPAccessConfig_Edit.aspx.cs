/*
 * Edits one IP shielding record. The record named by the autoid query value fills the IP, reason,
 * shielded flag and date fields. The edit button rebuilds an IPAccessConfig from those fields and
 * passes the save result to EditAlert. The id and the record's language travel across the postback
 * in labels, so both are sent back unchanged.
 */
using System;
using MisaZo.Config;
using MisaZo.Common;
using System.Data;
using System.Data.SqlClient;
using MisaZo.Pay;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class _IPAccessConfig_Edit : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            // Here base.Page_Load runs on every request, after the IPAccessConfigManage
            // requirement is set.
            BrowerRightsIntValue = (int)AdminRights.IPAccessConfigManage;
            base.Page_Load(sender, e);
        }
        protected override void BindData()
        {
            // The query key is the lowercase "autoid"; a missing or unreadable value matches
            // PageParamReadErrorParams and shows the error tip.
            int _categoryId = GetPageParamsAndToInt("autoid");
            if (_categoryId != PageParamReadErrorParams)
            {
                DataSet ds = MisaZo.Logic.Shop.GetIPAccessConfig(_categoryId);
                try
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        lblAutoId.Text = dr["AutoId"].ToString();
                        txtIpToShield.Text = dr["IpToShield"].ToString();
                        // Dates are shown as yyyy-MM-dd, so a time of day in the stored value
                        // never reaches the field and is not in the string sent back on save.
                        txtShieldEndTime.Value = ConvertToDateTime(dr["ShieldEndTime"].ToString()).ToString("yyyy-MM-dd");
                        txtShieldReason.Text = dr["ShieldReason"].ToString();
                        txtShieldStartTime.Value = ConvertToDateTime(dr["ShieldStartTime"].ToString()).ToString("yyyy-MM-dd");
                        chkIsShielded.Checked = dr["IsShielded"].ToString().ChangeStrToBool();
                        lblLanguages.Text = dr["Languages"].ToString();
                    }
                    else
                    {
                        NonDataTip();
                    }
                }
                finally
                {
                    if (ds != null)
                        ds.Dispose();
                }
            }
            else
            {
                PageParamReadErrorTip();
            }
        }
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            MisaZo.Entity.IPAccessConfig _ipConfig = new MisaZo.Entity.IPAccessConfig();
            _ipConfig.AutoId = lblAutoId.Text.Trim().ChangeStrToInt();
            _ipConfig.IpToShield = txtIpToShield.Text.Trim();
            _ipConfig.IsShielded = chkIsShielded.Checked;
            _ipConfig.ShieldEndTime = txtShieldEndTime.Value.ConvertToDateTime();
            _ipConfig.ShieldReason = txtShieldReason.Text.Trim();
            _ipConfig.ShieldStartTime = txtShieldStartTime.Value.ConvertToDateTime();
            // Languages comes from the label filled in BindData, so the record keeps its own
            // language instead of taking the operator's.
            _ipConfig.Languages = lblLanguages.Text.Trim();
            EditAlert(MisaZo.Logic.Shop.EditIPAccessConfig(_ipConfig),null);
        }
    }
}
