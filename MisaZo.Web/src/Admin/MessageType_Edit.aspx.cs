/*
 * Lets an admin rename a message type and switch whether it is open. BindData loads the record
 * named by the Autoid query parameter into the form and keeps its AutoId in view state.
 * btnEdit_Click builds a MessageType from that id and the form values and sends it to
 * Shop.EditMessageType.
 */
using System;
using System.Data;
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
    public class MisaZo_MessageType_Edit : MisaZo.Web.UI.BackPageParent
    {
        protected HtmlForm form1;
        protected TextBox txtThemeName;
        protected CheckBox ckbIsOpen;
        protected Button btnEdit;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 169;
            base.Page_Load(sender, e);
        }
        protected override void BindData()
        {
            // An unreadable Autoid yields PageParamReadErrorParams, which shows the parameter
            // error tip instead of loading.
            int autoid = this.GetPageParamsAndToInt("Autoid");
            if (autoid != PageParamReadErrorParams)
            {
                // Only the first returned row is shown. An empty result shows the no-data tip.
                DataSet ds = Shop.GetMessagesType(autoid);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    // Stored so the postback can identify the record without reading the query
                    // string again.
                    this.ViewState["AutoId"] = dr["AutoId"].ToString();
                    txtThemeName.Text = dr["ThemeName"].ToString();
                    ckbIsOpen.Checked = Util.ChangeStrToBool(dr["IsOpen"].ToString());
                    ds.Dispose();
                }
                else
                {
                    this.NonDataTip();
                }
            }
            else
            {
                this.PageParamReadErrorTip();
            }
        }
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            MessageType type = new MessageType();
            // Requires the AutoId that BindData saved on an earlier request.
            type.AutoId = Util.ChangeStrToInt(this.ViewState["AutoId"].ToString());
            type.ThemeName = txtThemeName.Text.Trim();
            type.IsOpen = ckbIsOpen.Checked;

            int records = Shop.EditMessageType(type);

            // MsgBox.EditAlert reports the edit result, with null as the second argument.
            MsgBox.EditAlert(Shop.EditMessageType(type), null);
        }
    }
}
