/*
 * Admin page that assigns rights to one operator, guarded by the Allocate_Rights right. BindData
 * takes the operator id from the autoid page parameter into lblAutoId, loads that operator's
 * stored rights string and ticks every matching item in the checkbox lists cbl1 to cbl52.
 * btnAdd_Click reads the same lists back, joins the selected values into a pipe-separated string
 * and saves it for the id held in lblAutoId.
 */
using System; using System.Collections; using System.Configuration; using System.Data; using System.Linq; using System.Web; using System.Web.Security; using System.Web.UI; using System.Web.UI.HtmlControls; using System.Web.UI.WebControls; using System.Web.UI.WebControls.WebParts; using System.Xml.Linq;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 权限处理
    /// </summary>
    public partial class MisaZo_Rights : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //是否核对操作员的权限
            this.IsNeedCheckRights = true;
            //此页面权限的整数值
            this.BrowerRightsIntValue = (int)RightsTagList.Allocate_Rights;
            base.Page_Load(sender, e);
        }

        /// <summary>
        /// 赋予权限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            string strTemp = "";
            // i runs from 1 to 52 to reach the controls cbl1 to cbl52 by name. Each selected value
            // is followed by a pipe, so the selected values "3" and "7" give "3|7|".
            for (int i = 1; i < 53; i++)
            {
                CheckBoxList cbl = (CheckBoxList)this.Page.FindControl("cbl" + i);
                for (int j = 0; j < cbl.Items.Count; j++)
                {
                    if (cbl.Items[j].Selected == true)
                    {
                        strTemp += cbl.Items[j].Value.Trim() + "|";
                    }
                }
            }

            Operator op = new Operator();
            // The operator id is read from the label that BindData filled from the autoid
            // parameter.
            op.AutoId = Util.ChangeStrToInt(this.lblAutoId.Text.Trim());
            op.RightsList = strTemp;
            // Any positive result from EditOperatorRights is reported as success, and zero or less
            // as failure.
            if (Shop.EditOperatorRights(op) > 0)
            {
                MsgBox.Alert(EnumMsgCode.Success, "设置成功");
            }
            else
            {
                MsgBox.Alert(EnumMsgCode.Faile, "设置失败");
            }
        }

        /// <summary>
        /// 绑定数据库与页面
        /// </summary>
        protected override void BindData()
        {
            if (this.GetPageParamsAndToInt("autoid") != PageParamReadErrorParams)
            {
                this.lblAutoId.Text = this.GetPageParamsAndToInt("autoid").ToString();
            }
            else
            {
                PageParamReadErrorTip();
            }

            #region 为每一个checkbox赋值

            Operator op = new Operator();
            op.AutoId = Util.ChangeStrToInt(this.lblAutoId.Text.Trim());

            string strJur = Shop.GetOperatorRights(op);
            // Each piece of the stored string is compared with every item of every list. An item
            // is ticked when its trimmed value equals a piece, and items with no match keep
            // whatever selection they already had.
            string[] strArray = strJur.Split('|');
            for (int k = 0; k < strArray.Length; k++)
            {
                for (int i = 1; i < 53; i++)
                {
                    CheckBoxList cbl = (CheckBoxList)this.Page.FindControl("cbl" + i);
                    for (int j = 0; j < cbl.Items.Count; j++)
                    {
                        if (cbl.Items[j].Value.Trim() == strArray[k].ToString())
                            cbl.Items[j].Selected = true;
                    }
                }
            }

            #endregion
        }
    }
}
