/*
 * Admin page listing point log records in a grid with paging and batch delete, built on
 * BackPageParent. Page_Load sets rights value 211 before the base Page_Load runs. DefaultDataSet
 * fetches the current page of rows and PageDataSet asks Shop.SearchPointLog for a count(*) sorted
 * by autoid. BindData binds the grid from the inherited GetDataSet and echoes page size and index
 * into the pager boxes. DeleteRecord removes single records through Shop.DelPointLog.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

//项目中要自己添加引用
using MisaZo.Web.UI;

using MisaZo.Logic;
namespace MisaZo.Web.Admin
{
    public class MisaZo_PointLog : MisaZo.Web.UI.BackPageParent
    {
        //页面加载事件
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;//检查是否已有此页面的访问权限，默认为true
            this.BrowerRightsIntValue = 211; //具体控制这个页面的权限值，0或不设置则会根据页面的文件名称从数据库检查该页面的权限
            base.Page_Load(sender, e);
        }

        //重写DefaultDataSet方法
        protected override System.Data.DataSet DefaultDataSet()
        {
            MisaZo.Entity.PointLog entity = new MisaZo.Entity.PointLog();
            entity.ColumnList = "*";
            entity.PageIndex = base.PageIndex();
            entity.PageSize = PageSize();
            return MisaZo.Logic.Shop.SearchPointLog(entity);
        }


        //根据搜索条件取得记录集(用于分页存储过程使用)
        protected override System.Data.DataSet PageDataSet()
        {
            MisaZo.Entity.PointLog entity = new MisaZo.Entity.PointLog();
            entity.SortingName = "[autoid]";

            // Both branches build the same count(*) query, so the ViewState search flag does not
            // change what is returned.
            if ((this.ViewState["search"] != null))
            {
                entity.ColumnList = "count(*)";
                return MisaZo.Logic.Shop.SearchPointLog(entity);
            }
            else
            {
                entity.ColumnList = "count(*)";
                return MisaZo.Logic.Shop.SearchPointLog(entity);
            }
        }





        //首次加载时进行数据绑定
        protected override void BindData()
        {
            // The grid is rebound on each BindData call, after which the text boxes show the page
            // size and index in use.
            this.griPointLog.DataSource = this.GetDataSet();
            this.griPointLog.DataBind();

            this.txtPageSize.Text = PageSize().ToString();
            this.txtGoPage.Text = this.PageIndex().ToString();
        }


        protected override int DeleteRecord(string paramInt)
        {
            return MisaZo.Logic.Shop.DelPointLog(paramInt);
        }

        #region 控件Id

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.LinkButton lbDelAll;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectAll;
        protected System.Web.UI.WebControls.GridView griPointLog;
        protected System.Web.UI.WebControls.TextBox txtPageSize;
        protected System.Web.UI.WebControls.LinkButton lbtnFirst;
        protected System.Web.UI.WebControls.LinkButton lbtnPrev;
        protected System.Web.UI.WebControls.LinkButton lbtnNext;
        protected System.Web.UI.WebControls.LinkButton lbtnLast;
        protected System.Web.UI.WebControls.TextBox txtGoPage;

        #endregion












        //按钮批量删除按钮
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Hands the base batch delete the value 121 together with the selection held in
            // hidSelectAll.
            base.DeleteInBatch(121, hidSelectAll.Value.ToString());
        }



  


    }
}
