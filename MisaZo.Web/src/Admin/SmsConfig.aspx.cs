/*
 * Lists SMS configuration records in a paged GridView, with single and batch deletion.
 * DefaultDataSet asks Shop.GetSmsConfig for one page of the account, price, service URL and open
 * columns. PageDataSet asks the same method for count(*), and SearchDataSet defers to the base
 * class. Rights value 179 gates the page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Common;
using MisaZo.Web.UI;
namespace MisaZo.Web.Admin
{
    public class MisaZo_SmsConfig : BackPageParent
    {
        protected HtmlForm form1;
        protected LinkButton lbDelAll;
        protected HtmlInputHidden hidSelectAll;
        protected GridView griSmsConfig;
        protected LinkButton lbtnFirst;
        protected LinkButton lbtnPrev;
        protected LinkButton lbtnNext;
        protected LinkButton lbtnLast;
        protected TextBox txtGoPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 179;
            base.Page_Load(sender, e);
        }
        protected override System.Data.DataSet DefaultDataSet()
        {
            Sms mySms = new Sms();
            mySms.ColumnList = "[AutoId],[Account],[price],[ServiceUrl],[IsOpen]";
            mySms.PageSize = this.PageSize();
            mySms.PageIndex = this.PageIndex();
            return Shop.GetSmsConfig(mySms);

        }
        protected override System.Data.DataSet SearchDataSet()
        {
            return base.SearchDataSet();
        }
        protected override DataSet PageDataSet()
        {
            Sms mySms = new Sms();
            if (this.ViewState["search"] != null)
            {
                // Both branches build the same count(*) request with no page index or size, so the
                // ViewState "search" entry does not change what this method returns.
                mySms.ColumnList = "count(*)";
                return Shop.GetSmsConfig(mySms);
            }
            else
            {
                mySms.ColumnList = "count(*)";
                return Shop.GetSmsConfig(mySms);
            }

        }
        protected override void BindData()
        {
            this.griSmsConfig.DataSource = this.GetDataSet();
            this.griSmsConfig.DataBind();
        }
        protected override void CheckToShowOrHide()
        {
        }
        protected override int DeleteRecord(string paramStr)
        {
            // The key text becomes an int through Util.ChangeStrToInt and goes straight to
            // Shop.DelSmsConfig, whose return value is the result.
            return Shop.DelSmsConfig(Util.ChangeStrToInt(paramStr));
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Hands the number 181 and the value of the hidden select-all field to the base
            // DeleteInBatch.
            this.DeleteInBatch(181, this.hidSelectAll.Value.ToString());
        }
       
    }
}
