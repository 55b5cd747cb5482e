/*
 * Admin list of expired site notices built on BackPageParent. DefaultDataSet fetches one page of
 * rows, PageDataSet fetches a count, and BindData binds the grid from GetDataSet. Deletes go
 * through DeleteRecord for a single id, or through DeleteInBatch with the ids held in
 * hidSelectAll.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.UI;
namespace MisaZo.Web.Admin
{
	/// <summary>
	/// 失效的最新公告管理列表
	/// </summary>
	public partial class MisaZo_ReSiteNote : BackPageParent
	{

		protected void Page_Load(object sender, EventArgs e)
		{
			IsNeedCheckRights = true;

			BrowerRightsIntValue = 203;

			base.Page_Load(sender, e);
		}

		protected override DataSet DefaultDataSet()
		{
			ReSiteNote reSiteNote = new ReSiteNote();
			// PageIndex and PageSize come from the page, so the query returns just that page with
			// all columns.
			reSiteNote.PageIndex = PageIndex();
			reSiteNote.PageSize = PageSize();
            reSiteNote.ColumnList = "*";
			return Logic.Shop.SearchReSiteNote(reSiteNote);
		}

		protected override DataSet PageDataSet()
		{
			ReSiteNote reSiteNote = new ReSiteNote();

			if (ViewState["search"] != null)
			{
				// Both branches ask only for count(*), so the result is a single total whatever
				// ViewState["search"] holds.
				reSiteNote.ColumnList = "count(*)";
				return Logic.Shop.SearchReSiteNote(reSiteNote);
			}
			else
			{
				
				reSiteNote.ColumnList = "count(*)";
				return Logic.Shop.SearchReSiteNote(reSiteNote);
			}
		}

		protected override void BindData()
		{
			griReSiteNote.DataSource = GetDataSet();
			griReSiteNote.DataBind();
			
		}

		protected override int DeleteRecord(string paramStr)
		{
			int autoid = Util.ChangeStrToInt(paramStr);
			
			return Logic.Shop.DelReSiteNote(autoid);
		}

		protected void lbDelAll_Click(object sender, EventArgs e)
		{
			DeleteInBatch(204,hidSelectAll.Value.ToString());
		}

		/// <summary>
		/// Reads the page size typed into txtPageSize: "25" gives 25, while blank, non-numeric or
		/// non-positive input such as "0" or "abc" resets the box to "10" and returns 10.
		/// </summary>
		protected override int PageSize()
		{
			string size=txtPageSize.Text.Trim();
			if(size.Length != 0 && IsNumber(size))
			{
				if(ChangeStrToInt(size)>0)
				{
					return ChangeStrToInt(size);
				}
				else
				{
					txtPageSize.Text = "10";
					return 10;
				}
			}
			else
			{
				txtPageSize.Text = "10";
				return 10;
			}
		}
	}
}
