/*
 * Lets an admin edit the content of one member history message. BindData reads the Autoid query
 * parameter, loads that record, shows its Content and keeps its AutoId in view state.
 * btnEdit_Click later reads that AutoId back and saves the edited text through
 * Shop.EditMemberHistoryMessage.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Web.Admin
{
    public partial class MisaZo_HistoryMessage_Edit : MisaZo.Web.UI.BackPageParent
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlTextArea txtContent;
        protected System.Web.UI.WebControls.Button btnEdit;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 170;
            base.Page_Load(sender, e);
        }

        protected override void BindData()
        {
            // GetPageParamsAndToInt returns PageParamReadErrorParams when the parameter cannot be
            // read, and that value routes to PageParamReadErrorTip.
            int autoid = this.GetPageParamsAndToInt("Autoid");
            if (autoid != PageParamReadErrorParams)
            {
                using (DataSet ds = Shop.GetMemberHistoryMessage(autoid))
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        txtContent.Value = dr["Content"].ToString();
                        // The id is kept in view state, so the postback save edits the same record
                        // without reading the query string again.
                        this.ViewState["AutoId"] = dr["AutoId"].ToString();
                        ds.Dispose();
                    }
                    else
                    {
                        // The id was readable but matched no row.
                        this.NonDataTip();
                    }
                }
            }
            else
            {
                this.PageParamReadErrorTip();
            }
        }

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            HistoryMessage mem = new HistoryMessage();
            // Depends on BindData having stored AutoId on an earlier request.
            mem.AutoId = Util.ChangeStrToInt(this.ViewState["AutoId"].ToString());
            mem.Content = txtContent.Value;
            // The member id comes from the logged-in operator, and LanguageArea is always set to
            // "zh-cn".
            mem.MemberId = this.GetLoggedOperatorId();
            mem.LanguageArea = "zh-cn";
            int records = Shop.EditMemberHistoryMessage(mem);
            this.EditAlert(records);
        }
    }
}
