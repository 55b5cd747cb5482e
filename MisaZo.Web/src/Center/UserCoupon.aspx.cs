/*
 * Member coupon page: Page_Load redirects visitors who are not logged in, and Render writes the
 * HTML from ProduceHtmlPage.WriteUserCouponFile before the page's own output.
 */
using System;
using MisaZo.Web.Html;
using MisaZo.Common;
using MisaZo.Logic;
using MisaZo.Entity;

namespace MisaZo.Web.Center
{
	public class UserCoupon : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			//检查登录然后跳转
			Util.CheckMemberLogStatusAndRedirect();
		}

		protected override void Render(System.Web.UI.HtmlTextWriter writer)
		{
			writer.Write(ProduceHtmlPage.WriteUserCouponFile());
			base.Render(writer);
		}

	}
}
