/*
 * Admin detail view of one expired site notice. BindData loads the notice by the autoid page
 * parameter and shows its adding time, member id, title and content, once the rights value has
 * been set for the base page check.
 */
using System;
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
	/// 失效的最新公告详情
	/// </summary>
	public partial class MisaZo_ReSiteNote_Details : BackPageParent
	{

		protected void Page_Load(object sender, EventArgs e)
		{
			IsNeedCheckRights = true;
			// Uses the same rights value as the expired notice list page.
			BrowerRightsIntValue = 203;
			base.Page_Load(sender, e);
		}

		protected override void BindData()
		{
            int id = GetPageParamsAndToInt("autoid");

			ReSiteNote reSiteNote = Logic.Shop.GetReSiteNote(id);

            lblAddingTime.Text = reSiteNote.AddingTime.ToString();
            lblMemberId.Text = reSiteNote.MemberId;
            txtReTitle.Text = reSiteNote.Title;
            txtReContent.Text = reSiteNote.Content;
            
		}
	}
}
