/*
 * Admin list of shipping methods behind browse right 30. It uses the same BackPageParent hooks as
 * the other list pages, but no page or filter values reach the query. DefaultDataSet returns every
 * shipping method from Logic.Shop, PageDataSet returns that same set for the total, and
 * DeleteRecord converts each id to an int before deleting.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using MisaZo.Web.UI;
using MisaZo.Logic;
using MisaZo.Common;


namespace MisaZo.Web.Admin
{
    public class MisaZo_ShipingMethod : BackPageParent
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.LinkButton lbDelAll;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectAll;
        protected System.Web.UI.WebControls.GridView griShipingMethod;
        protected System.Web.UI.WebControls.TextBox txtPageSize;
        protected System.Web.UI.WebControls.LinkButton lbtnFirst;
        protected System.Web.UI.WebControls.LinkButton lbtnPrev;
        protected System.Web.UI.WebControls.LinkButton lbtnNext;
        protected System.Web.UI.WebControls.LinkButton lbtnLast;
        protected System.Web.UI.WebControls.TextBox txtGoPage;

        Logic.Shop shop = new Logic.Shop();

        protected void Page_Load(object sender, System.EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 30;
            //继承体层初始化数据
            base.Page_Load(sender, e);
        }

        protected override void BindData()
        {
            griShipingMethod.DataSource = GetDataSet();
            griShipingMethod.DataBind();
            // The page-size and go-to-page boxes are refreshed after every bind, so they show the
            // values the base class last used.
            txtPageSize.Text = PageSize().ToString();

            txtGoPage.Text = PageIndex().ToString();
        }

        protected override DataSet DefaultDataSet()
        {
            return Shop.GetAllShipingMethod();
        }

        protected override DataSet PageDataSet()
        {
            // Both branches return the full list, so a search flag does not change the result.
            if (ViewState["search"] != null)
            {
                return DefaultDataSet();
            }
            else
            {
                return DefaultDataSet();
            }
        }

        protected override int DeleteRecord(string paramStr)
        {
            return Shop.DelShipingMethodByAutoId(Util.ChangeStrToInt(paramStr.ToString()));
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // The number given to DeleteInBatch is 33, which differs from the browse right 30, and
            // it goes with the selection held in hidSelectAll.
            DeleteInBatch(33, hidSelectAll.Value.ToString());
        }
    }

}
