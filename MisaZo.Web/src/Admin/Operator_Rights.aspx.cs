/*
 * Shows and saves the rights list of one operator, chosen by the AutoId page parameter, through
 * the Rights1 user control. On binding, the target's stored rights are shown, and the submit
 * button's visibility depends on who is logged in. On submit, the rights ticked in Rights1 are
 * saved for that operator.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Web.Admin
{
    public class _Operator_Rights : MisaZo.Web.UI.BackPageParent
    {
        protected HtmlForm form1;
        protected HtmlInputHidden hidRightsList;
        protected UserControl Rights1;
        protected Button btnSubmit;
        protected Button btnClear;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = (int)RightsTagList.Allocate_Rights;
            base.Page_Load(sender, e);
        }
        protected override void BindData()
        {
            // The order is fixed: the target operator's rights are pushed into Rights1 before
            // HandleCurrentUserRights works on the same control.
            DealingWithSelf();
            base.HandleCurrentUserRights("Rights1");
        }
        private void DealingWithSelf()
        {
            Operator op = new Operator();
            string loggedUser = this.GetLoggedOperatorId();
            string findId = string.Empty;
            string foundInfo = string.Empty;
            int autoId = GetPageParamsAndToInt("AutoId");
            op.AutoId = autoId;
            findId = Shop.GetOperatorAccountId(op);//当前请求的AccountId
            foundInfo = Shop.GetOperatorRights(op);
            // The lookups above run before this check; when AutoId could not be read, nothing is
            // shown and the button keeps its markup state.
            if (autoId != PageParamReadErrorParams)
            {
                // The account named admin, compared trimmed and lower-cased, sees the target's
                // rights with submit shown. Any other operator opening their own account gets
                // submit hidden, and ShowOperatorRights is not called. One opening a different
                // operator sees that operator's rights.
                if (!(string.Compare(loggedUser.Trim().ToLower(), "admin") == 0))
                {
                    if (string.Compare(loggedUser.Trim().ToLower(), findId.ToLower().Trim()) == 0)
                    {
                        this.btnSubmit.Visible = false;
                    }
                    else
                    {
                        base.ShowOperatorRights("Rights1", foundInfo);
                    }
                }
                else
                {
                    this.btnSubmit.Visible = true;
                    base.ShowOperatorRights("Rights1", foundInfo);
                }
            }
        }
        protected void btnClear_Click(object sender, EventArgs e)
        {
            base.ClearRightsList();
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
           string rightsList= MisaZo.Web.UI.BackPageParent.ChoiceRights("Rights1");
           int autoId=GetPageParamsAndToInt("AutoId");
           if (autoId != PageParamReadErrorParams)
           {
               Operator op = new Operator();
               op.AutoId = autoId;
               op.RightsList = rightsList;
               // A positive count from EditOperatorRights counts as success; the message says the
               // new rights take effect at the next login.
               if (Shop.EditOperatorRights(op) > 0)
               {
                   EditAlert(2,"权限编辑成功，调整权限将会在下次登陆时生效！");

               }
               else
               {
                   EditAlert(-1,"操作失败！");
               }
           }
           else
           {
               PageParamReadErrorTip();
           }
        }

    }
}
