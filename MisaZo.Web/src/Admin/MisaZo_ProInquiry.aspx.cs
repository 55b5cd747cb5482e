/*
 * Admin list of product inquiries behind browse right 196, built on BackPageParent's data hooks.
 * DefaultDataSet loads one page of all inquiries. SearchDataSet loads one page filtered by title,
 * content, start time and the three yes/no drop-downs. PageDataSet runs the matching query with
 * count(*) as the column list to get the total, and picks the filtered form when
 * ViewState["search"] is set. BindData fills the grid through the inherited GetDataSet, GetProName
 * looks up product names for display, and DeleteRecord removes one inquiry.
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
using MisaZo.Web.UI;
using MisaZo.Logic;
using MisaZo.Common;

namespace MisaZo.Web.Admin
{
    public class MisaZo_ProInquiry : BackPageParent
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlInputText txtTitle;
        protected System.Web.UI.HtmlControls.HtmlInputText txtContent;
        protected System.Web.UI.HtmlControls.HtmlInputText txtStartTime;
        protected System.Web.UI.WebControls.DropDownList DDlIsChecked;
        protected System.Web.UI.WebControls.DropDownList DDlIsShield;
        protected System.Web.UI.WebControls.DropDownList DDlIsReplied;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.LinkButton lbDelAll;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectAll;
        protected System.Web.UI.WebControls.GridView griProInquiry;
        protected System.Web.UI.WebControls.TextBox txtPageSize;
        protected System.Web.UI.WebControls.LinkButton lbtnFirst;
        protected System.Web.UI.WebControls.LinkButton lbtnPrev;
        protected System.Web.UI.WebControls.LinkButton lbtnNext;
        protected System.Web.UI.WebControls.LinkButton lbtnLast;
        protected System.Web.UI.WebControls.TextBox txtGoPage;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 196;
            //继承体层初始化数据
            base.Page_Load(sender, e);
        }

        protected override DataSet DefaultDataSet()
        {
            ProInquiry proInquiry = new ProInquiry();
            proInquiry.PageIndex = PageIndex();
            proInquiry.PageSize = PageSize();
            // The listing loads only these columns and leaves out the inquiry content.
            proInquiry.ColumnList = "[AutoId],[ProId],[Title],[IsChecked],[AddingTime],[AlteringTime],[IsShielded],[IsReplied],[ReplyingTime],[ReplierName],[Ip]";

            return Logic.Shop.GetProInquiry(proInquiry);
        }

        protected override DataSet SearchDataSet()
        {
            ProInquiry proInquiry = new ProInquiry();
            proInquiry.Title = txtTitle.Value;
            proInquiry.Content = txtContent.Value;

            // The drop-downs use the text "null" to mean any value. Only other values are parsed
            // with Util.ChangeStrToBool and set as filters, so a drop-down left at "null" leaves
            // its entity property unset.
            if (DDlIsChecked.SelectedValue.Trim() != "null")
            {
                proInquiry.IsChecked = Util.ChangeStrToBool(DDlIsChecked.SelectedValue.Trim());
            }
            if (DDlIsShield.SelectedValue.Trim() != "null")
            {
                proInquiry.IsShielded = Util.ChangeStrToBool(DDlIsShield.SelectedValue.Trim());
            }
            // The start-time box goes through the inherited ConvertToDateTime whatever its text,
            // so AddingTime is always assigned, unlike the three flags.
            proInquiry.AddingTime = ConvertToDateTime(txtStartTime.Value);

            if (DDlIsReplied.SelectedValue.Trim() != "null")
            {
                proInquiry.IsReplied = Util.ChangeStrToBool(DDlIsReplied.SelectedValue.Trim());
            }

            proInquiry.PageIndex = PageIndex();
            proInquiry.PageSize = PageSize();
            // Search results are sorted by autoid, while DefaultDataSet sets no sorting name.
            proInquiry.SortingName = "[autoid]";
            proInquiry.ColumnList = "[AutoId],[ProId],[Title],[IsChecked],[AddingTime],[AlteringTime],[IsShielded],[IsReplied],[ReplyingTime],[ReplierName],[Ip]";

            return Logic.Shop.SearchProInquiry(proInquiry);
        }

        /// <summary>
        /// Each call runs its own GetProduct query. o carries the product id and is converted
        /// through its ToString; leg is the maximum length, and a value of 0 or less returns the
        /// full name. An unknown product gives an empty string.
        /// </summary>
        public string GetProName(object o, int leg)
        {
            string proName = "";

            using (DataSet ds = Logic.Shop.GetProduct(Util.ChangeStrToInt(o.ToString())))
            {
                if (Util.CheckDataSet(ds))
                {
                    proName = ds.Tables[0].Rows[0]["ProName"].ToString();
                }
            }

            // The name is shortened only when leg is positive and smaller than the name's length;
            // for example, leg 10 on a 25-character name goes through CutString, while leg 30
            // returns the name unchanged.
            if (leg > 0)
            {
                if (proName.Length > 0)
                {
                    if (leg < proName.Length)
                    {
                        return CutString(proName, leg);
                    }
                }
            }

            return proName;
        }

        protected override DataSet PageDataSet()
        {
            ProInquiry proInquiry = new ProInquiry();

            // ViewState["search"] decides between a filtered and an unfiltered total. The filter
            // fields here must stay the same as in SearchDataSet, or the page total will not match
            // the rows shown.
            if (ViewState["search"] != null)
            {
                proInquiry.Title = txtTitle.Value;
                proInquiry.Content = txtContent.Value;

                if (DDlIsChecked.SelectedValue.Trim() != "null")
                {
                    proInquiry.IsChecked = Util.ChangeStrToBool(DDlIsChecked.SelectedValue.Trim());
                }
                if (DDlIsShield.SelectedValue.Trim() != "null")
                {
                    proInquiry.IsShielded = Util.ChangeStrToBool(DDlIsShield.SelectedValue.Trim());
                }
                proInquiry.AddingTime = ConvertToDateTime(txtStartTime.Value);

                if (DDlIsReplied.SelectedValue.Trim() != "null")
                {
                    proInquiry.IsReplied = Util.ChangeStrToBool(DDlIsReplied.SelectedValue.Trim());
                }
                // count(*) makes the query return a total instead of rows, so no page index or
                // size is set here.
                proInquiry.ColumnList = "count(*)";
                return Logic.Shop.SearchProInquiry(proInquiry);
            }
            else
            {
                proInquiry.ColumnList = "count(*)";
                return Logic.Shop.GetProInquiry(proInquiry);
            }
        }

        protected override void BindData()
        {
            griProInquiry.DataSource = GetDataSet();
            griProInquiry.DataBind();
            txtPageSize.Text = PageSize().ToString();

            txtGoPage.Text = PageIndex().ToString();
        }
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // The number given to DeleteInBatch is 171, which differs from the browse right 196
            // set in Page_Load, and it goes with the selection held in hidSelectAll.
            DeleteInBatch(171, hidSelectAll.Value.ToString());
        }

        /// <summary>
        /// The body is empty, so this hook shows or hides nothing on this page.
        /// </summary>
        protected override void CheckToShowOrHide()
        {

        }
        protected override int DeleteRecord(string paramInt)
        {
            // The id text is passed to DelProInquiry as a string, whereas the shipping-method page
            // converts it to int first.
            return Logic.Shop.DelProInquiry(paramInt);
        }

    }
}
