/*
 * Lists query-word records in a paged grid and deletes them one at a time or in batches. The
 * default and search hooks both call GetQueryWords with no filter and fetch every column for the
 * current page index and size. PageDataSet asks for count(*) whether or not ViewState holds a
 * search marker. BindData binds griQueryWords from GetDataSet and writes the current page size and
 * index back into the pager boxes.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using MisaZo.Common;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class MisaZo_QueryWords : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 74;
            base.Page_Load(sender, e);
        }
        protected override DataSet DefaultDataSet()
        {
            MisaZo.Entity.QueryWords n = new MisaZo.Entity.QueryWords();          
            n.ColumnList = "*";
            n.PageIndex = PageIndex();
            n.PageSize = PageSize();
            return MisaZo.Logic.Shop.GetQueryWords(n);
        }
        protected override DataSet SearchDataSet()
        {
            MisaZo.Entity.QueryWords n = new MisaZo.Entity.QueryWords();  
        
            n.ColumnList = "*";
            n.PageIndex = PageIndex();
            n.PageSize = PageSize();
            return MisaZo.Logic.Shop.GetQueryWords(n);
        }
        protected override DataSet PageDataSet()
        {
            MisaZo.Entity.QueryWords n = new MisaZo.Entity.QueryWords();
            
            if (ViewState["search"] != null)
            {

                n.ColumnList = "count(*)";   
                return MisaZo.Logic.Shop.GetQueryWords(n); 
            }
            else
            {
                n.ColumnList = "count(*)";
                return MisaZo.Logic.Shop.GetQueryWords(n); 
            }
           
        }

        protected override void BindData()
        {
            griQueryWords.DataSource = GetDataSet();
            griQueryWords.DataBind();
            txtPageSize.Text = PageSize().ToString();
            txtGoPage.Text = PageIndex().ToString();


        }
        protected override int DeleteRecord(string paramStr)
        {
            // Single deletes pass their parameter string straight to DelQueryWords and return its
            // result code.
            return MisaZo.Logic.Shop.DelQueryWords(paramStr);
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // The batch delete passes right 77 and the ids gathered in hidSelectAll.
            DeleteInBatch(77, hidSelectAll.Value.ToString());
        }

    }
}
