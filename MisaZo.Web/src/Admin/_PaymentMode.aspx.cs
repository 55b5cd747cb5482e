/*
 * Lists payment methods, gated by rights value 98, with their bank, account, payee, logo and open
 * flag, paged through Shop.GetPaymentMode. DefaultDataSet asks for one page with a fixed column
 * list. PageDataSet reuses the same call with count(*) to get the total. BindData binds the result
 * of GetDataSet. The page has no search, so PageDataSet has no search branch. Records are deleted
 * through DeleteRecord, or in a batch with rights value 101.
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

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 支付方式列表
    /// </summary>
    public partial class _PaymentMode : MisaZo.Web.UI.BackPageParent
    {
        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 98;//需用该页面将支付方式管理的权限值选项填上
            base.Page_Load(sender, e);
        }

        /// <summary>
        /// GetDefaultDataSet
        /// </summary>
        /// <returns>DataSet</returns>
        protected override DataSet DefaultDataSet()
        {
            PaymentMode model = new PaymentMode();
            model.PageIndex = PageIndex();
            model.PageSize = PageSize();
            // Changing these columns also means changing the grid that binds them.
            model.ColumnList = "[AutoId],[PaymentModeName],[BankName],[AccountId],[AddingTime],[AlteringTime],[BankLogo],[Payee],[IsOpen]";
            return Shop.GetPaymentMode(model);
        }
        /// <summary>
        /// GetPageDataSet
        /// </summary>
        /// <returns>DataSet</returns>
        protected override DataSet PageDataSet()
        {
            PaymentMode model = new PaymentMode();
            model.ColumnList = "count(*)";
            // No paging fields are set here, only the count column.
            return Shop.GetPaymentMode(model);
        }
        /// <summary>
        /// 数据绑定方法
        /// </summary>
        protected override void BindData()
        {
            griPaymentMode.DataSource = GetDataSet();//注：该方法体前面部分的代码一般情况下固定不变
            griPaymentMode.DataBind();
        }
        /// <summary>
        /// CheckToShowOrHide
        /// </summary>
        protected override void CheckToShowOrHide()
        {
        }
        /// <summary>
        /// DeleteRecord
        /// </summary>
        /// <param name="paramStr">paramStr</param>
        /// <returns>int</returns>
        protected override int DeleteRecord(string paramStr)
        {
            PaymentMode del = new PaymentMode();
            // paramStr is parsed with Util.ChangeStrToInt, and Shop.DelPaymentMode's int result is
            // returned to DeleteInBatch.
            del.AutoId = Util.ChangeStrToInt(paramStr);
            return Shop.DelPaymentMode(del);
        }
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            DeleteInBatch(101, hidSelectAll.Value.ToString());
        }
    }
}
