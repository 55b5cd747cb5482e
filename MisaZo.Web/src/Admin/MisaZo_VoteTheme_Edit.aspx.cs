/*
 * Back-office edit form for one vote theme, guarded by rights code 44. BindData fills the form
 * from the record named by the autoid page parameter, and btnEdit_Click writes the edited values
 * back through Logic.Shop.EditVoteTheme.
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
using MisaZo.Entity;

namespace MisaZo.Web.Admin
{
    public partial class _VoteTheme_Edit : MisaZo.Web.UI.BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            IsNeedCheckRights = true;
            BrowerRightsIntValue = 44;
            base.Page_Load(sender, e);
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        protected override void BindData()
        {
            int autoid = this.GetPageParamsAndToInt("autoid");
            // A result equal to PageParamReadErrorParams means the parameter could not be read, so
            // the error tip is shown instead of loading.
            if (autoid != PageParamReadErrorParams)
            {
                DataSet ds = Logic.Shop.GetVoteTheme(autoid);
                // An id with no matching row shows the no-data tip instead of filling the form.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    this.lblAddingTime.Text = dr["AddingTime"].ToString();
                    this.lblAlteringTime.Text = dr["alteringtime"].ToString();
                    this.lblAutoId.Text = dr["autoid"].ToString();
                    this.txtSortingValue.Text = dr["sortingvalue"].ToString();
                    this.txtThemeContent.Text = dr["themecontent"].ToString();
                    // themeopen is turned into the checkbox state through the base
                    // ChangeStrToBool.
                    this.chkThemeOpen.Checked = ChangeStrToBool(dr["themeopen"].ToString());
                }
                else
                {
                    NonDataTip();
                }
            }
            else
            {
                PageParamReadErrorTip();
            }

        }

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            VoteTheme vt = new VoteTheme();
            // The id is read back from lblAutoId, so the save targets the row loaded into the
            // form. The sort value is parsed with Util.ChangeStrToInt and the text is trimmed.
            vt.AutoId = Util.ChangeStrToInt(lblAutoId.Text.Trim());
            vt.SortingValue = Util.ChangeStrToInt(txtSortingValue.Text.Trim());
            vt.ThemeContent = txtThemeContent.Text.Trim();
            vt.ThemeOpen = chkThemeOpen.Checked;
            // EditAlert reports the result of EditVoteTheme to the user.
            EditAlert(Logic.Shop.EditVoteTheme(vt));
        }
    }
}
