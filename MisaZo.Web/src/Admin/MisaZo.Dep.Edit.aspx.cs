/*
 * Admin page for editing one department, gated by rights value 173. BindData fills the
 * parent-department dropdown, then loads the department named by the autoid parameter. It keeps
 * the department's AutoId in ViewState so the save handler can read it back on postback. A
 * parameter that cannot be read, or a missing row, shows a tip instead. btnAdd_Click rebuilds a
 * Department from the form and saves it, but refuses when the chosen parent is the department
 * itself.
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
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 修改部门
    /// </summary>
    public partial class MisaZo_Dep_Edit : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 173;//需用该页面将部门维护的权限值选项填上
            base.Page_Load(sender, e);
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        protected override void BindData()
        {
            // The dropdown is filled first, so that ParentDepId can be matched against its items
            // when SelectedValue is set below.
            Shop.GetDepName(ddlDepName);
            if (GetPageParamsAndToInt("autoid") != PageParamReadErrorParams)
            {
                using (DataSet ds = Shop.GetDepartment(GetPageParamsAndToInt("autoid")))
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        txtDepname.Text = dr["DepName"].ToString();
                        // This stored id is the only place btnAdd_Click gets the department's
                        // AutoId from.
                        ViewState["AutoId"] = dr["AutoId"].ToString();
                        txtRemarks.Text = dr["Remarks"].ToString();
                        ddlDepName.SelectedValue = dr["ParentDepId"].ToString();
                    }
                    else
                        NonDataTip();
                }
            }
            else
                PageParamReadErrorTip();
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Department model = new Department();
            model.ParentDepId = Util.ChangeStrToInt(ddlDepName.SelectedValue.Trim());
            model.DepName = txtDepname.Text.Trim();
            model.AutoId = Util.ChangeStrToInt(ViewState["AutoId"].ToString());
            model.Remarks = txtRemarks.Text.Trim();
            // RightsList is sent empty, because this form has no field for it.
            model.RightsList = "";
            // A department cannot be its own parent. For example, AutoId 5 with parent 5 gets the
            // -6 alert, and nothing is saved.
            if (model.AutoId != Util.ChangeStrToInt(ddlDepName.SelectedValue.Trim()))
                MsgBox.EditAlert(Shop.EditDepartment(model));
            else
                MsgBox.Alert(-6, "对不起!上级部门选择有误!");
        }
    }
}
