/*
 * Admin page that lists recharge cards with search, paging and deletes. The model helper builds
 * one query object that carries the current page index and size. DefaultDataSet asks for the
 * unfiltered list, SearchDataSet for the list narrowed by the form fields, and PageDataSet for the
 * matching count(*), filtered or not depending on whether ViewState holds a search flag. BindData
 * binds what the base page's GetDataSet returns, and the grid markup calls GetProName and
 * GetStatus to format cells.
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
    /// 充值卡管理
    /// </summary>
    public partial class MisaZo_RechargeCard : UI.BackPageParent
    {


        #region 加载控件
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = (int)MisaZo.Common.Enums.BackMenu.recharge_card;
            base.Page_Load(sender, e);
        }
        #endregion
        #region 搜索

        /// <summary>
        /// Each search field is applied only when it has text or a selection. An empty field keeps
        /// the model's default value, so it does not narrow the search.
        /// </summary>
        private RechargeCard model(Boolean IsSearch)
        {
            RechargeCard model = new RechargeCard();
            model.PageIndex = PageIndex();
            model.PageSize = PageSize();
            model.ColumnList = "*";
            if (IsSearch)
            {
                model.FaceValue = (txtFaceValue.Text == "") ? model.FaceValue : ChangeStrToDecimal(txtFaceValue.Text.ToString());
                model.InnerCard = ddlType.SelectedValue == "" ? model.InnerCard : ChangeStrToBool(ddlType.SelectedValue.ToString());
                model.Status = ddlStatus.SelectedValue == "" ? model.Status : ChangeStrToInt(ddlStatus.SelectedValue.ToString());
                model.ExpiringDate = txtExpiringDate.Text.Trim() == "" ? model.ExpiringDate : ConvertToDateTime(txtExpiringDate.Text.ToString());
                model.CardNum = txtCardNum.Text.Trim() == "" ? model.CardNum : txtCardNum.Text.ToString();
            }

            // Results are always sorted by AutoId.
            model.SortingName = "AutoId";

            return model;

        }
        #endregion
        //点击后显示的数据
        protected override DataSet DefaultDataSet()
        {

            return MisaZo.Logic.Shop.SearchRechargeCard(model(false));
        }
        /// <summary>
        /// 搜索结果的数据
        /// </summary>
        /// <returns></returns>
        protected override DataSet SearchDataSet()
        {
            return MisaZo.Logic.Shop.SearchRechargeCard(model(true));
        }
        /// <summary>
        /// 分页数据源
        /// </summary>
        /// <returns></returns>
        protected override DataSet PageDataSet()
        {
            // The count query reuses the same filters as the list query, so the page count matches
            // the rows shown; only the column list changes to count(*).
            if (ViewState["search"] != null)
            {
                RechargeCard card = model(true);
                card.ColumnList = "count(*)";
                return MisaZo.Logic.Shop.GetRechargeCard(card);
            }
            else
            {
                RechargeCard card = model(false);
                card.ColumnList = "count(*)";
                return MisaZo.Logic.Shop.GetRechargeCard(card);
            }
        }
        /// <summary>
        /// 加载控件
        /// </summary>
        protected override void BindData()
        {
            griRechargeCard.DataSource = GetDataSet();
            griRechargeCard.DataBind();

            // The pager text boxes echo the page size and index the base page is using.
            txtPageSize.Text = PageSize().ToString();
            txtGoPage.Text = PageIndex().ToString();

        }
        //单行删除的
        protected override int DeleteRecord(string paramStr)
        {
            int AutoId = MisaZo.Common.Util.ChangeStrToInt(paramStr);

            return MisaZo.Logic.Shop.DelRechargeCard(AutoId);
        }

        //批量删除
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            DeleteInBatch((int)MisaZo.Common.Enums.BackMenu.recharge_card_del, hidSelectAll.Value.ToString());
        }



        /// <summary>
        /// 获取商品名称
        /// </summary>
        /// <param name="o">商品编号</param>
        /// <returns></returns>
        public string GetProName(object o, Int32 leg)
        {
            string strResult = "";

            // The product id is parsed from o, and when CheckDataSet rejects the result the name
            // stays empty.
            using (DataSet ds = MisaZo.Logic.Shop.GetProduct(MisaZo.Common.Util.ChangeStrToInt(o.ToString())))
            {
                if (Util.CheckDataSet(ds))
                {
                    strResult = ds.Tables[0].Rows[0]["ProName"].ToString();
                }
            }
            // A positive leg truncates the name with CutString only when the name is longer than
            // leg. For example, leg 10 cuts a 25-character name, while leg 0 or a name of 10
            // characters or fewer comes back whole.
            if (leg > 0)
            {
                if (strResult.Length > 0)
                {
                    if (leg < strResult.Length)
                    {
                        return CutString(strResult, leg);
                    }
                }
            }
            return strResult;
        }

        /// <summary>
        /// 获取充值卡状态
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public string GetStatus(object o,object o2)
        {
            // Status 1 is split by the expiry date in o2. A date earlier than now gives the
            // expired label and any other date the unused label, so status 1 with yesterday's date
            // shows as expired.
            switch (ChangeStrToInt(o.ToString()))
            {
                case 1:
                    DateTime d = ConvertToDateTime(o2.ToString());
                    if (d < DateTime.Now)
                    {
                        return "<span style='color:yellow'>已失效</span>";
                    }

                    else return "<span  style='color:green'>未使用</span>";

                // Statuses 2, 3 and 0 map to fixed colored labels. Any other value returns the
                // plain unknown text without markup.
                case 2:
                    return "<span style='color:blue'>已使用</span>";
                case 3:
                    return "<span style='color:red'>已售出</span>";
                case 0:
                    return "<span  style='color:#8d8d8d'>未知</span>";
                default:
                    return "未知";
            }
        }
    }
}
