/*
 * Lists articles in an admin grid with paging and single or batch delete on top of BackPageParent.
 * It also has a helper that turns a type id into a type name. Page_Load sets the rights fields
 * before the base page runs, and the base page then draws on DefaultDataSet for one page of
 * articles and on PageDataSet for the row count. SearchDataSet adds nothing of its own and defers
 * to the base implementation.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Management;
using MisaZo.Entity;
using MisaZo.Common;
using MisaZo.Logic;
using MisaZo.Web.UI;


namespace MisaZo.Web.Admin
{
	/// <summary>
	/// 文章管理
	/// </summary>
	public class MisaZo_Article : BackPageParent
	{

        #region  页面控件对象
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.LinkButton lbDelAll;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectAll;
        protected System.Web.UI.WebControls.GridView griArticle;
        protected System.Web.UI.WebControls.LinkButton lbtnFirst;
        protected System.Web.UI.WebControls.LinkButton lbtnPrev;
        protected System.Web.UI.WebControls.LinkButton lbtnNext;
        protected System.Web.UI.WebControls.LinkButton lbtnLast;
        protected System.Web.UI.WebControls.TextBox txtGoPage;
        #endregion

        public string test = String.Empty;

        #region 跳转上下页码
        /// <summary>
        /// 页面加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
		{
			//检查登录状态
			this.IsNeedCheckRights = true;

			//设置权限值
			this.BrowerRightsIntValue = 183;

            // Runs after the rights fields are set, so the base page sees them.
            base.Page_Load(sender, e);         
		}


        /// <summary>
        /// 返回文章类型名称
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public string GetTypeName(object o)
        {
            // Each call runs its own Shop.GetArticleType query, and an id with no table or no row
            // gives the empty string. o must not be null, because o.ToString() is called before
            // the conversion.
            string s = "";
                DataSet ds = Shop.GetArticleType(Util.ChangeStrToInt(o.ToString()));
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Only the first row's TypeName is used.
                        s = ds.Tables[0].Rows[0]["TypeName"].ToString();
                    }
                }
            return s;
        }
        #endregion

        #region 默认查询条件
        protected override DataSet DefaultDataSet()
        {
            Article article = new Article();
            // Selects one page of all articles, with no filter fields set.
            article.ColumnList = "[AutoId],[TypeId],[Title],[AddingTime],[AlertingTime]";
            article.PageSize = base.PageSize();
            article.PageIndex = base.PageIndex();
            return Shop.GetArticle(article);
        }
        #endregion

        #region 查询条件
        protected override DataSet SearchDataSet()
        {
            return base.SearchDataSet();
        }
        #endregion

        #region 分页DataSet
        
        protected override DataSet PageDataSet()
        {
            Article article = new Article();
            // Both branches ask for an unfiltered count(*), so the total is the same whether or
            // not a search is stored in ViewState.
            if (this.ViewState["search"] != null)//按条件查询
            {
                article.ColumnList = "count(*)";
                return Shop.GetArticle(article);
            }
            else
            {
                 article.ColumnList = "count(*)";
                 return Shop.GetArticle(article);

            }
        }

        #endregion

        #region 绑定datagrid
        /// <summary>
        /// 绑定datagrid
        /// </summary>
        protected override void BindData()
        {
            griArticle.DataSource = base.GetDataSet();
            griArticle.DataBind();
        }
        #endregion

        #region 检查权限
        protected override void CheckToShowOrHide()
        {
        }
        #endregion

        #region 重写删除表中的一条数据方法
        /// <summary>
        /// 重写DeleteRecord 
        /// 删除表中的一条数据
        /// </summary>
        /// <param name="paramStr">参数</param>
        /// <returns>返回结果</returns>
        protected override int DeleteRecord(string paramStr)
        {
            Article article = new Article();
            
            // The id is parsed from paramStr and handed straight to Shop.DelArticle, whose int
            // result becomes the return value.
            return Shop.DelArticle(Util.ChangeStrToInt(paramStr));

        }
        #endregion

        #region 批量删除事件

        /// <summary>
        /// 批量删除事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		protected void lbDelAll_Click(object sender, System.EventArgs e)
		{
			// Passes the hidden field's posted value to DeleteInBatch as the selection, together
			// with a fixed number used as given.
			this.DeleteInBatch(186, this.hidSelectAll.Value.ToString());
		}
        #endregion
	}
}
