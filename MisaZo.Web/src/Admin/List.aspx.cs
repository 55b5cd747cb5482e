/*
 * Lists navigation items in a paged grid with batch deletion. DefaultDataSet fetches one page of
 * columns and PageDataSet fetches count(*). BindData binds the base page's GetDataSet result to
 * griNavItems. DeleteRecord converts the string id with ConvertToInt and returns DelNavItems'
 * result.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 页面功能:导航管理系统列表
    /// </summary>
    public partial class _NavItems : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 90;
            base.Page_Load(sender, e);
        }

        protected override System.Data.DataSet DefaultDataSet()
        {
            MisaZo.Entity.NavItems navItem = new MisaZo.Entity.NavItems();
            // Only the page query carries the AutoId page parameter; the count query in
            // PageDataSet sets no id.
            navItem.Autoid = GetPageParamsAndToInt("AutoId");
            navItem.ColumnList = "[AutoId],[navID],[AddingTime],[AlteringTime],[IsPublished]";
            navItem.PageIndex = PageIndex();
            navItem.PageSize = PageSize();
            return MisaZo.Logic.Shop.GetNavItems(navItem);
        }

        protected override System.Data.DataSet PageDataSet()
        {
            MisaZo.Entity.NavItems navItem = new MisaZo.Entity.NavItems();
            if (ViewState["search"] != null)
            {
                // Both branches ask for count(*), so the search flag does not change the count.
                navItem.ColumnList = "count(*)";
            }
            else
            {
                navItem.ColumnList = "count(*)";
            }
            return MisaZo.Logic.Shop.GetNavItems(navItem);
        }

        protected override System.Data.DataSet SearchDataSet()
        {
            return base.SearchDataSet();
        }

        protected override void BindData()
        {
            griNavItems.DataSource = GetDataSet();
            griNavItems.DataBind();
        }

        protected override void CheckToShowOrHide()
        {
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Passes the hidden field's value and a fixed number to the base page's DeleteInBatch.
            DeleteInBatch(93, hidSelectAll.Value.ToString());
        }

        protected override int DeleteRecord(string paramStr)
        {
            MisaZo.Entity.NavItems navItem = new MisaZo.Entity.NavItems();
            navItem.Autoid = ConvertToInt(paramStr);
            return MisaZo.Logic.Shop.DelNavItems(navItem);
        }
    }
}
