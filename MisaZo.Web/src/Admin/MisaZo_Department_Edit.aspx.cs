/*
 * Edits one department record chosen by the autoid page parameter. Page_Load turns on rights
 * checking with the department menu value before the base load runs. BindData fills the
 * parent-department list, then copies the record into the form, or shows a no-data or
 * bad-parameter tip. btnAdd_Click builds a Department entity from the form, works out its parent
 * id and ancestor list, and saves it with EditDepartment unless the chosen parent is the
 * department itself.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MisaZo.Common;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class MisaZo_Department_Edit : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = (int)MisaZo.Common.Enums.BackMenu.ad_dep;
            base.Page_Load(sender, e);
        }
        protected override void BindData()
        {
            /*绑定上级部门*/
            MisaZo.Logic.Shop.GetDepName(ddlDepName); //绑定下拉列表
            // PageParamReadErrorParams marks an autoid that could not be read, which leads to the
            // parameter error tip.
            if (GetPageParamsAndToInt("autoid") != PageParamReadErrorParams)
            {
                using (System.Data.DataSet ds = MisaZo.Logic.Shop.GetDepartment(GetPageParamsAndToInt("autoid")))
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        System.Data.DataRow dr = ds.Tables[0].Rows[0];
                        txtDepName.Text = dr["DepName"].ToString();
                        txtRemarks.Text = dr["Remarks"].ToString();
                        lblAddingTime.Text = dr["addingtime"].ToString();
                        lblAlteringTime.Text = dr["alteringtime"].ToString();
                        SetSelectedItem(ddlDepName, dr["ParentDepId"].ToString());
                        // A parent id made only of zeros, such as "0", counts as top rank, and so
                        // does a null column, which gives an empty string. The script then hides
                        // the parent row and ticks chkTopRank on the client.
                        if (dr["parentdepid"].ToString().Replace("0", "").Length == 0) //设置为顶级部门
                        {
                            ExecuteServerScript("settoprank", "document.getElementById('parentrow').style.display='none';document.getElementById('chkTopRank').checked=true;");
                        }
                    }
                    else
                    {
                        NonDataTip();
                    }
                }
            }
            else
            {
                PageParamReadErrorTip();
            }
        }
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // Saving needs right 173, which is checked apart from the browse right set in
            // Page_Load.
            if (JudgeRights(173))
            {
                MisaZo.Entity.Department ndep = new MisaZo.Entity.Department();
                if (chkTopRank.Checked)
                {
                    // A top-rank department stores parent 0 and the ancestor list "0".
                    ndep.ParentDepId = 0; //父部门ID为0
                    ndep.ParentIdList = "0";
                }
                else
                {
                    if (ddlDepName.Items.Count > 0)
                    {
                        ndep.ParentDepId = ChangeStrToInt(ddlDepName.SelectedValue);
                        // The ancestor list is the parent's own list plus the parent id. A parent
                        // 5 whose list is "0,2" gives "0,2,5", and a parent with an empty list
                        // gives just "5".
                        ndep.ParentIdList = MisaZo.Logic.Shop.GetDepartmentParentIdList(ndep.ParentDepId);
                        if (ndep.ParentIdList.Trim().Length == 0)
                        {
                            ndep.ParentIdList = ndep.ParentDepId.ToString();
                        }
                        else
                        {
                            ndep.ParentIdList = ndep.ParentIdList + "," + ndep.ParentDepId.ToString();
                        }
                    }
                    else
                    {
                        // With no departments to choose from, the record falls back to top rank.
                        ndep.ParentDepId = 0;
                        ndep.ParentIdList = "0";
                    }
                }
                ndep.DepName = txtDepName.Text.Trim();
                ndep.AutoId = GetPageParamsAndToInt("AutoId");
                ndep.Remarks = txtRemarks.Text.Trim();
                ndep.RightsList = "";                
                // Unless top rank is ticked, the chosen parent must differ from the record's own
                // id. Picking the department as its own parent is rejected with -6.
                if (chkTopRank.Checked || ndep.AutoId != Util.ChangeStrToInt(ddlDepName.SelectedValue.Trim()))
                {                  
                    MsgBox.EditAlert(MisaZo.Logic.Shop.EditDepartment(ndep), null);
                }
                else
                {
                    MsgBox.Alert(-6, "对不起!上级部门选择有误!");
                }
               
            }
            else
            {
                EditAlert(-5, "你没有权限进行编辑操作!");
            }
        }
    }
}
