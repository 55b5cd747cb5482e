/*
 * Admin list of templates built on BackPageParent. DefaultDataSet returns one page with all
 * columns, PageDataSet returns a count(*) total, and BindData binds the grid and writes the
 * current page size and index back into the paging boxes. Deletion works on a single id or in
 * batch from hidSelectAll.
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
	/// 模板管理列表
	/// </summary>
	public partial class MisaZo_Template : BackPageParent
	{

		protected void Page_Load(object sender, EventArgs e)
		{
			IsNeedCheckRights = true;
			BrowerRightsIntValue = 207;
			base.Page_Load(sender, e);
		}

		protected override DataSet DefaultDataSet()
		{
			Templates tempInfo = new Templates();
			tempInfo.ColumnList = "*";
			tempInfo.PageIndex = PageIndex();
			tempInfo.PageSize = PageSize();

			return Logic.Shop.GetTemplate(tempInfo);
		}

		protected override DataSet PageDataSet()
		{
			Templates tempInfo = new Templates();

			if (ViewState["search"] != null)
			{
				// Both branches request the same count, regardless of ViewState["search"].
				tempInfo.ColumnList = "count(*)";
				return Logic.Shop.GetTemplate(tempInfo);
			}
			else
			{
				tempInfo.ColumnList = "count(*)";
				return Logic.Shop.GetTemplate(tempInfo);
			}
		}

		protected override void BindData()
		{
			griTemplate.DataSource = GetDataSet();
			griTemplate.DataBind();
			// Writing the values back keeps the boxes matching the page size and index used for
			// the query.
			txtPageSize.Text = PageSize().ToString();
			txtGoPage.Text = PageIndex().ToString();
		}

		protected override int DeleteRecord(string paramStr)
		{
			int autoid = Util.ChangeStrToInt(paramStr);

			return Logic.Shop.DelTemplate(autoid);
		}

		protected void lbDelAll_Click(object sender, EventArgs e)
		{
			DeleteInBatch(53, hidSelectAll.Value.ToString());
		}
	}
}
