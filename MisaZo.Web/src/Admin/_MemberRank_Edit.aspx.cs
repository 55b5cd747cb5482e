/*
 * Edits one member rank, gated by rights value 40. The editable fields are name, discount,
 * required spending, required points, sort value and remarks. BindData loads the rank named by the
 * autoid parameter. It shows the rank's id and timestamps in labels, keeps RightsList in
 * ViewState, and disposes the DataSet in a finally block. btnEdit_Click rebuilds the rank from
 * those controls. It takes the id from lblAutoId and RightsList from ViewState, so the rights are
 * saved back unchanged. The result of Shop.EditMemberRank is reported through EditAlert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 修改会员等级
    /// </summary>
    public partial class _MemberRank_Edit : BackPageParent
    {
        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            base.IsNeedCheckRights = true;
            base.BrowerRightsIntValue = 40;//需用该页面将会员等级的权限值填上
            base.Page_Load(sender, e);
        }

        /// <summary>
        /// 按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            MemberRank model = new MemberRank();
            // The id is read back from the label that BindData filled, not from the query
            // parameter.
            model.AutoId = Util.ChangeStrToInt(lblAutoId.Text.Trim());
            model.Discount = ChangeStrToDecimal(txtDiscount.Text.Trim());
            // txtNeedResumingMoney holds the NeedConsumingMoney column, as filled in BindData.
            model.NeedConsumingMoney = ChangeStrToDecimal(txtNeedResumingMoney.Text.Trim());
            model.RankName = txtRankName.Text.Trim();
            model.Remarks = txtRemarks.Text.Trim();
            // RightsList cannot be edited here. It round-trips through ViewState from BindData, so
            // this handler depends on that value having been stored.
            model.RightsList = ViewState["rightslist"].ToString();
            model.SortingValue = Util.ChangeStrToInt(txtSortingValue.Text.Trim());
            // NeedPointsNum is the only value parsed with the inherited ChangeStrToInt and not
            // trimmed first.
            model.NeedPointsNum = ChangeStrToInt(txtNeedPointsNum.Text);
            EditAlert(Shop.EditMemberRank(model));
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        protected override void BindData()
        {
            int id = GetPageParamsAndToInt("autoid");
            if (id != PageParamReadErrorParams)
            {
                DataSet ds = Shop.GetMemberRank(id);
                try
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        lblAutoId.Text = dr["AutoId"].ToString();
                        lblAddingTime.Text = dr["AddingTime"].ToString();
                        lblAlteringTime.Text = dr["AlteringTime"].ToString();
                        txtRankName.Text = dr["RankName"].ToString();
                        txtDiscount.Text = dr["Discount"].ToString();
                        txtNeedResumingMoney.Text = dr["NeedConsumingMoney"].ToString();
                        txtRemarks.Text = dr["Remarks"].ToString();
                        txtSortingValue.Text = dr["SortingValue"].ToString();
                        // Kept in ViewState only so that btnEdit_Click can send the rank's rights
                        // back unchanged.
                        ViewState["rightslist"] = dr["RightsList"].ToString();
                        txtNeedPointsNum.Text = dr["NeedPointsNum"].ToString();
                    }
                    else
                        NonDataTip();
                }
                finally
                {
                    // Dispose runs whether the row was found, was missing, or reading it threw an
                    // exception.
                    if (ds != null)
                        ds.Dispose();
                }
            }
            else
                PageParamReadErrorTip();
        }
    }
}
