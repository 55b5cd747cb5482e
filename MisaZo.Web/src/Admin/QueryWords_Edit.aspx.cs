/*
 * Admin page that edits one stored query keyword. BindData loads the row named by the autoid
 * parameter into the form and keeps the id in a hidden field. btnUpdate_Click writes the form back
 * through Logic.Shop.UpdateQueryWords and reports the result with EditAlert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Web.UI;
namespace MisaZo.Web.Admin
{
    public partial class MisaZo_QueryWords_Edit : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The rights flag and value 51 are assigned before base.Page_Load, so they are in
            // place when the base handler runs.
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 51;
            base.Page_Load(sender, e);
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            QueryWords qw = new QueryWords();
            qw.AutoId = Convert.ToInt32(HidAutoId.Value);
            qw.KeyWords = txtKeyWords.Text;
            qw.QueryNum = Convert.ToInt32(txtQueryNum.Text);
            // rdoStatues needs a selected item whose value parses as a Boolean, and txtQueryNum
            // must hold an integer.
            qw.Status = Convert.ToBoolean(rdoStatues.SelectedItem.Value);
            int ret = Logic.Shop.UpdateQueryWords(qw);
            EditAlert(ret, null);
        }

        protected override void BindData()
        {
            int AutoId = GetPageParamsAndToInt("autoid");
            HidAutoId.Value = AutoId.ToString();
            // HidAutoId keeps the id for btnUpdate_Click on postback, even when it equals
            // PageParamReadErrorParams; only a readable id loads data.
            if (AutoId != PageParamReadErrorParams)
            {
                DataSet ds = Logic.Shop.GetQueryWords(AutoId);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    txtKeyWords.Text = dr["keywords"].ToString();
                    txtQueryNum.Text = dr["QueryNum"].ToString();
                    bool IsEnabled = Convert.ToBoolean(dr["Status"]);
                    // A true Status selects the first radio item and a false Status selects the
                    // second.
                    if (IsEnabled)
                    {
                        rdoStatues.Items[0].Selected = true;
                    }
                    else
                    {
                        rdoStatues.Items[1].Selected = true;
                    }
                }
            }
        }
    }
}
