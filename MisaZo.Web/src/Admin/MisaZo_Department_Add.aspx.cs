/*
 * Admin page that adds a department. Page_Load sets rights value 172 before calling the base
 * Page_Load, which relies on those fields. BindData fills the parent-department drop-down. On add,
 * ParentIdList is built as the chosen parent's ancestor list plus the parent itself. The result of
 * Shop.AddDepartment is shown through MsgBox.AddAlert, and the drop-down is rebound afterwards.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Logic;
using MisaZo.Web.UI;
namespace MisaZo.Web.Admin
{
    public class MisaZo_Department_Add : MisaZo.Web.UI.BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;//检查是否已有此页面的访问权限，默认为true
            this.BrowerRightsIntValue = 172; //具体控制这个页面的权限值，0或不设置则会根据页面的文件名称从数据库检查该页面的权限
            base.Page_Load(sender, e);
        }


        //绑定数据
        protected override void BindData()
        {
            MisaZo.Logic.Shop.GetDepName(this.ddlDepName);
        }



        protected void btnAdd_Click(object sender, EventArgs e)
        {
            MisaZo.Entity.Department entity = new MisaZo.Entity.Department();
            entity.DepName = this.txtDepName.Text.Trim();
            entity.RightsList = "";
            entity.Remarks = this.txtRemarks.Text.Trim();
            // A top-level department, or one added while the drop-down is empty, gets ParentDepId
            // 0 and ParentIdList "0".
            if (chkTopRank.Checked)
            {
                //如果选中作为顶级部门
                entity.ParentDepId = 0;
                entity.ParentIdList = "0";
            }
            else
            {
                //若存在父部门Id 集
                if (ddlDepName.Items.Count > 0)
                {
                    entity.ParentDepId = ChangeStrToInt(this.ddlDepName.SelectedValue);
                    //获取此父部门的父
                    entity.ParentIdList = MisaZo.Logic.Shop.GetDepartmentParentIdList(entity.ParentDepId);
                    // Example: if the lookup for parent 5 returns "0,2", the list becomes "0,2,5".
                    // A blank lookup gives just "5".
                    if (entity.ParentIdList.Trim().Length == 0)//如果此父部门的父不存在
                    {
                        entity.ParentIdList = entity.ParentDepId.ToString();
                    }
                    else
                    {
                        entity.ParentIdList = entity.ParentIdList + "," + entity.ParentDepId;
                    }

                }
                else
                {
                    entity.ParentDepId = 0;
                    entity.ParentIdList = "0";
                }
            }
            MisaZo.Common.MsgBox.AddAlert(MisaZo.Logic.Shop.AddDepartment(entity),null);
            BindData();
        }








        #region 控件Id
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.DropDownList ddlDepName;
        protected System.Web.UI.WebControls.TextBox txtDepName;
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox chkTopRank;
        protected System.Web.UI.WebControls.TextBox txtRemarks;
        protected System.Web.UI.WebControls.Button btnAdd;

        #endregion



    }
}
