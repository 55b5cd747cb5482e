/*
 * Admin page for editing one order status. BindData reads the "autoid" query value and loads that
 * row through Shop.GetOrderStatus into the name, sorting value, remarks and time controls, or
 * shows a tip when the id can't be read or no row exists. btnEdit_Click builds an OrderStatus
 * object from the trimmed control values, taking the id from lblAutoId, and saves it through
 * Shop.EditOrderStatus. EditAlert then reports the result. Rights value 96 is set before the base
 * load runs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 类名：[OrderStatus]修改页面
    /// </summary>
    public class _OrderStatus_Edit : MisaZo.Web.UI.BackPageParent
    {
        protected HtmlForm form1;
        protected Label lblAutoId;
        protected TextBox txtStatusName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtSortingValue;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Label lblAddingTime;
        protected Label lblAlteringTime;
        protected TextBox txtBackRemarks;
        protected Button btnEdit;

        protected void Page_Load(object sender, EventArgs e)
        {
            // IsNeedCheckRights and BrowerRightsIntValue are set ahead of base.Page_Load so that
            // the base call sees these values.
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 96;
            base.Page_Load(sender, e);
        }

        #region 控件事件
        /// <summary>
        /// The id is read back from the label that BindData filled.
        /// </summary>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            OrderStatus OrderStatus = new OrderStatus();
			OrderStatus.AutoId = Util.ChangeStrToInt(lblAutoId.Text.Trim());
			OrderStatus.BackRemarks = txtBackRemarks.Text.Trim();
			// The sorting value is converted with ChangeStrToInt; RegularExpressionValidator1
			// checks its format on the page.
			OrderStatus.SortingValue = Util.ChangeStrToInt(txtSortingValue.Text.Trim());
			OrderStatus.StatusName = txtStatusName.Text.Trim();

            // The entity is sent with its times left unset, because AddingTime and AlteringTime
            // are only shown in labels and never read back.
            EditAlert(MisaZo.Logic.Shop.EditOrderStatus(OrderStatus), null);
        }
        #endregion

        /// <summary>
        /// 进行读值
        /// 获取[OrderStatus]对象值
        /// </summary>
        protected override void BindData()
        {
            // -100 marks a missing or unreadable "autoid" value, which is reported through
            // PageParamReadErrorTip.
            int PSID = GetPageParamsAndToInt("autoid");
            if (PSID != PageParamReadErrorParams)
            {
                DataSet DS = MisaZo.Logic.Shop.GetOrderStatus(PSID);

                // The data set is disposed in the finally block on every path through the try.
                try
                {
                    // Only the first row is used. If the query returns none, NonDataTip is shown
                    // and the controls are left unfilled.
                    if (DS.Tables[0].Rows.Count > 0)
                    {
                        DataRow DR = DS.Tables[0].Rows[0];

																	lblAutoId.Text= DR["AutoId"].ToString();
																	txtBackRemarks.Text= DR["BackRemarks"].ToString();
																	// SortingValue goes back into a text box as text, so
																	// the validators check it again on the next submit.
																	txtSortingValue.Text= DR["SortingValue"].ToString();
																	txtStatusName.Text= DR["StatusName"].ToString();
	                                    				lblAddingTime.Text = DR["AddingTime"].ToString();
																lblAlteringTime.Text = DR["AlteringTime"].ToString();
                    }
                    else
                    {
                        NonDataTip();
                    }
                }

                finally
                {
                    if (DS != null)
                    { DS.Dispose(); }
                }
            }

            else
            {
                PageParamReadErrorTip();
            }
        }
    }
}
