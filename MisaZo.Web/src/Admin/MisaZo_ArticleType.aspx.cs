/*
 * Lists article types in a paged GridView and deletes them singly or in batches, through hooks
 * overridden from BackPageParent. DefaultDataSet asks MisaZo.Logic.Shop.GetArticleType for one
 * page of five named columns. PageDataSet asks the same method for a row count, and BindData binds
 * whatever base.GetDataSet returns to griArticleType.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using MisaZo.Web.UI;
using MisaZo.Entity;

namespace MisaZo.Web.Admin
{
    public class MisaZo_ArticleType : BackPageParent
    {
        protected HtmlForm form1;
        protected LinkButton lbDelAll;
        protected HtmlInputHidden hidSelectAll;
        protected GridView griArticleType;
        protected LinkButton lbtnFirst;
        protected LinkButton lbtnPrev;
        protected LinkButton lbtnNext;
        protected LinkButton lbtnLast;
        protected TextBox txtGoPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            base.IsNeedCheckRights = true;
            base.BrowerRightsIntValue = 187;
            base.Page_Load(sender, e);
        }

        protected override DataSet DefaultDataSet()
        {
            ArticleType serach = new ArticleType();
            serach.ColumnList = "[AutoId],[TypeName],[IsOpen],[AddingTime],[AlertingTime]";
            serach.PageSize = base.PageSize();
            serach.PageIndex = base.PageIndex();

            return MisaZo.Logic.Shop.GetArticleType(serach);
        }

        protected override DataSet SearchDataSet()
        { 
            // No article-type search is defined here, so the base implementation is used.
            return base.SearchDataSet();
        }

        protected override DataSet PageDataSet()
        {
            ArticleType search = new ArticleType();

            // Both branches send the same unfiltered count(*) request, so a search marker in
            // ViewState does not change the count.
            if (this.ViewState["search"] != null)
            {
                search.ColumnList = "count(*)";
                return MisaZo.Logic.Shop.GetArticleType(search);
            }
            else
            {
                search.ColumnList = "count(*)";
                return MisaZo.Logic.Shop.GetArticleType(search);
            }
        }

        protected override void BindData()
        {
            griArticleType.DataSource = base.GetDataSet();
            griArticleType.DataBind();
        }

        protected override void CheckToShowOrHide()
        {
        }

        protected override int DeleteRecord(string paramStr)
        {
            // The key arrives as a string and is turned into an int with ChangeStrToInt before
            // DelArticleType is called.
            return MisaZo.Logic.Shop.DelArticleType(MisaZo.Common.Util.ChangeStrToInt(paramStr));
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // The raw hidSelectAll value and 90 are passed to the base batch delete.
            base.DeleteInBatch(90, hidSelectAll.Value.ToString());
        }
    }
}
