/*
 * Edits one help type chosen by the "autoid" page parameter. BindData loads that record into a
 * label and two text boxes, showing a tip when the parameter can't be read or no row comes back.
 * btnEdit_Click reads the id back from the label, rebuilds the entity and reports
 * Shop.EditHelpType's result through base.EditAlert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class _HelpType_Edit :BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e) 
        {
            base.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 84;
            base.Page_Load(sender, e);

        }

        #region 绑定数据
        protected override void BindData()
        {
            int autoid = base.GetPageParamsAndToInt("autoid");
            DataSet ds;
            // Any value other than PageParamReadErrorParams is treated as an id to load; equality
            // routes to PageParamReadErrorTip.
            if (autoid != PageParamReadErrorParams)
            {
                ds = Shop.GetHelpType(autoid);
                try
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Only the first row is used; any further rows are ignored.
                        DataRow row = ds.Tables[0].Rows[0];

                        this.lblAutoid.Text = row["AutoId"].ToString();
                        this.txtSortingValue.Text = row["SortingValue"].ToString();
                        this.txtTypeName.Text = row["TypeName"].ToString();

                    }
                    else
                    {
                        base.NonDataTip();
                    }
                }
                finally
                {
                    // Runs whether filling the controls succeeds or throws, so the DataSet is
                    // disposed in both cases.
                    if (ds != null)
                        ds.Dispose();
                }
            }
            else
            {
                base.PageParamReadErrorTip();
            }

        }
        #endregion

        //---修改记录---
        #region 修改记录
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            HelpType entity = new HelpType();
            // The id comes back from the label text set in BindData, which a Label keeps across
            // postbacks through view state.
            entity.Autoid = Util.ChangeStrToInt(this.lblAutoid.Text.Trim());
            entity.SortingValue = Util.ChangeStrToInt(this.txtSortingValue.Text.Trim());
            entity.TypeName = this.txtTypeName.Text.Trim();

            base.EditAlert(Shop.EditHelpType(entity), null);
        }
        #endregion
    }
}
