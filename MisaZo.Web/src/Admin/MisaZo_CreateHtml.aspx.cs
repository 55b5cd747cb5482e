/*
 * Admin page that regenerates static HTML files for the home page, product lists, product details,
 * help items, navigation pages and news. Each kind except the home page can be rebuilt from a time
 * range typed into two boxes, from an id range, or in full. Product lists can also be built for
 * the categories picked in the list box, and the home page only has a full rebuild. Each handler
 * only builds arguments and passes them to the matching CreateStaticPageFile method, always with
 * the refresh check box value. Access is decided by the base page's rights check.
 */
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.Html;
using MisaZo.Web.UI;
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace MisaZo.Web.Admin
{
    public class MisaZo_CreateHtml : BackPageParent
    {
        protected HtmlForm form1;
        protected Button btnCreateIndexHtml;
        protected HtmlInputText txtProductListStartTime;
        protected ListBox lbCatList;
        protected HtmlInputText txtProductListEndTime;
        protected Button btnGenAllProductList;
        protected Button btnCreateProductListHtml;
        protected Button btnGenProListHtmlFile;
        protected HtmlInputText txtProductDetailsStartTime;
        protected HtmlInputText txtProDetailsStartId;
        protected HtmlInputText txtProductDetailsEndTime;
        protected HtmlInputText txtProDetailsEndId;
        protected Button btnGenAllProDetails;
        protected Button btnCreateProductDetailsHtml;
        protected Button btnGenProDetailsByIdRange;
        protected HtmlInputText txtHelpStartTime;
        protected HtmlInputText txtHelpStartId;
        protected HtmlInputText txtHelpEndTime;
        protected HtmlInputText txtHelpEndId;
        protected Button btnGenAllHelp;
        protected Button btnCreateHelpHtml;
        protected Button btnGenHelpByIdRange;
        protected HtmlInputText txtNavStartTime;
        protected HtmlInputText txtNavStartId;
        protected HtmlInputText txtNavEndTime;
        protected HtmlInputText txtNavEndId;
        protected Button btnGenAllNav;
        protected Button btnCreatNavHtml;
        protected Button btnNavGenByIdRange;
        protected HtmlInputText txtNewsStartTime;
        protected HtmlInputText txtNewsStartId;
        protected HtmlInputText txtNewsEndTime;
        protected HtmlInputText txtNewsEndId;
        protected Button btnGenAllNews;
        protected Button btnCreateNewsHtml;
        protected Button btnNewsGenByIdRange;
        protected CheckBox chkRefresh;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Rights settings must be in place before the base Page_Load runs, since it reads
            // IsNeedCheckRights and BrowerRightsIntValue; 75 is the rights value this page asks
            // for.
            base.IsNeedCheckRights = true;
            base.BrowerRightsIntValue = 75;
            base.Page_Load(sender, e);
        }

        protected override void BindData()
        {
            // Fills lbCatList with categories so btnGenProListHtmlFile_Click can read the selected
            // items.
            MisaZo.Logic.Shop.GetCategory(this.lbCatList);
        }

        protected void btnCreateIndexHtml_Click(object sender, EventArgs e)
        {
            CreateStaticPageFile.GenIndexStaticFile(this.chkRefresh.Checked);
        }

        protected void btnCreateProductListHtml_Click(object sender, EventArgs e)
        {
            // The filter asks only for the autoid column with page index 0 and is passed to the
            // generator as the selection query.
            Category o = new Category {
                ColumnList = "autoid",
                PageIndex = 0
            };
            // The time range is set only when both boxes hold non-blank text; if either is blank
            // the generator gets the filter with no time range.
            if ((this.txtProductListStartTime.Value.Trim().Length > 0) && (this.txtProductListEndTime.Value.Trim().Length > 0))
            {
                o.SearchBeginTime = new DateTime?(Util.ConvertToDateTime(this.txtProductListStartTime.Value));
                o.SearchEndTime = new DateTime?(Util.ConvertToDateTime(this.txtProductListEndTime.Value));
            }
            CreateStaticPageFile.GenProductListStaticFile(o, this.chkRefresh.Checked);
        }

        protected void btnCreateProductDetailsHtml_Click(object sender, EventArgs e)
        {
            // Only published products are selected.
            Product entity = new Product {
                ColumnList = "autoid",
                IsPublished = true,
                PageIndex = 0
            };
            if ((this.txtProductDetailsStartTime.Value.Trim().Length > 0) && (this.txtProductDetailsEndTime.Value.Trim().Length > 0))
            {
                entity.SearchBeginTime = new DateTime?(Util.ConvertToDateTime(this.txtProductDetailsStartTime.Value));
                entity.SearchEndTime = new DateTime?(Util.ConvertToDateTime(this.txtProductDetailsEndTime.Value));
            }
            CreateStaticPageFile.GenProductDetailStaticFile(entity, this.chkRefresh.Checked);
        }

        protected void btnCreateHelpHtml_Click(object sender, EventArgs e)
        {
            // Help items are also sorted by autoid.
            HelpItems entity = new HelpItems {
                ColumnList = "autoid",
                PageIndex = 0,
                SortingName = "autoid"
            };
            if ((this.txtHelpStartTime.Value.Trim().Length > 0) && (this.txtHelpEndTime.Value.Trim().Length > 0))
            {
                entity.SearchBeginTime = new DateTime?(Util.ConvertToDateTime(this.txtHelpStartTime.Value));
                entity.SearchEndTime = new DateTime?(Util.ConvertToDateTime(this.txtHelpEndTime.Value));
            }
            CreateStaticPageFile.GenHelpInfoStaticFile(entity, this.chkRefresh.Checked);
        }

        protected void btnCreatNavHtml_Click(object sender, EventArgs e)
        {
            // Navigation entries are limited to SubType 2 and published ones, and the column is
            // written in brackets as [AutoId].
            NavType entity = new NavType {
                ColumnList = "[AutoId]",
                SubType = 2,
                IsPublished = true,
                PageIndex = 0
            };
            if ((this.txtNavStartTime.Value.Trim().Length > 0) && (this.txtNavEndTime.Value.Trim().Length > 0))
            {
                entity.SearchBeginTime = new DateTime?(Util.ConvertToDateTime(this.txtNavStartTime.Value));
                entity.SearchEndTime = new DateTime?(Util.ConvertToDateTime(this.txtNavEndTime.Value));
            }
            CreateStaticPageFile.GenExtraInfoStaticFile(entity, this.chkRefresh.Checked);
        }

        /// <summary>
        /// Builds the time-range query for news from the txtNews time boxes, limited to published
        /// news.
        /// </summary>
        protected void Button3_Click(object sender, EventArgs e)
        {
            News entity = new News {
                ColumnList = "autoid",
                IsPublished = true,
                PageIndex = 0
            };
            if ((this.txtNewsStartTime.Value.Trim().Length > 0) && (this.txtNewsEndTime.Value.Trim().Length > 0))
            {
                entity.SearchBeginTime = new DateTime?(Util.ConvertToDateTime(this.txtNewsStartTime.Value));
                entity.SearchEndTime = new DateTime?(Util.ConvertToDateTime(this.txtNewsEndTime.Value));
            }
            CreateStaticPageFile.GenNewsInfoStaticFile(entity, this.chkRefresh.Checked);
        }

        protected void btnGenProListHtmlFile_Click(object sender, EventArgs e)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            string str = string.Empty;
            // Selected category values are joined with commas: picking values 3 and 7 gives
            // "3,7,", dropping the last comma gives "3,7", and the split passes {"3","7"} to the
            // generator.
            for (int i = 0; i < this.lbCatList.Items.Count; i++)
            {
                if (this.lbCatList.Items[i].Selected)
                {
                    builder.Append(this.lbCatList.Items[i].Value);
                    builder.Append(",");
                }
            }
            // With no category selected, no generator is called.
            if (builder.Length == 0)
            {
                return;
            }
            str = builder.ToString().Substring(0, builder.ToString().Length - 1);
            CreateStaticPageFile.GenProductListStaticFile(str.Split(new char[] { ',' }), this.chkRefresh.Checked);
        }

        protected void btnNewsGenByIdRange_Click(object sender, EventArgs e)
        {
            // Id range handlers convert the start and end boxes with Util.ChangeStrToInt and pass
            // both ids to the generator overload that takes a range.
            CreateStaticPageFile.GenNewsInfoStaticFile(Util.ChangeStrToInt(this.txtNewsStartId.Value), Util.ChangeStrToInt(this.txtNewsEndId.Value), this.chkRefresh.Checked);
        }

        protected void btnNavGenByIdRange_Click(object sender, EventArgs e)
        {
            CreateStaticPageFile.GenExtraInfoStaticFile(Util.ChangeStrToInt(this.txtNavStartId.Value), Util.ChangeStrToInt(this.txtNavEndId.Value), this.chkRefresh.Checked);
        }

        protected void btnGenHelpByIdRange_Click(object sender, EventArgs e)
        {
            CreateStaticPageFile.GenHelpInfoStaticFile(Util.ChangeStrToInt(this.txtHelpStartId.Value), Util.ChangeStrToInt(this.txtHelpEndId.Value), this.chkRefresh.Checked);
        }

        protected void btnGenProDetailsByIdRange_Click(object sender, EventArgs e)
        {
            CreateStaticPageFile.GenProductDetailStaticFile(Util.ChangeStrToInt(this.txtProDetailsStartId.Value), Util.ChangeStrToInt(this.txtProDetailsEndId.Value), this.chkRefresh.Checked);
        }

        protected void btnGenAllProductList_Click(object sender, EventArgs e)
        {
            // The full rebuild handlers pass only the refresh flag, with no filter.
            CreateStaticPageFile.GenProductListStaticFile(this.chkRefresh.Checked);
        }

        protected void btnGenAllProDetails_Click(object sender, EventArgs e)
        {
            CreateStaticPageFile.GenProductDetailStaticFile(this.chkRefresh.Checked);
        }

        protected void btnGenAllHelp_Click(object sender, EventArgs e)
        {
            CreateStaticPageFile.GenHelpInfoStaticFile(this.chkRefresh.Checked);
        }

        protected void btnGenAllNav_Click(object sender, EventArgs e)
        {
            CreateStaticPageFile.GenExtraInfoStaticFile(this.chkRefresh.Checked);
        }

        protected void btnGenAllNews_Click(object sender, EventArgs e)
        {
            CreateStaticPageFile.GenNewsInfoStaticFile(this.chkRefresh.Checked);
        }
    }
}
