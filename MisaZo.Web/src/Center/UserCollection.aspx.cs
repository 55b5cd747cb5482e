/*
 * On first load, a logged-in member can delete one saved collection entry, chosen by AutoId and
 * scoped to the member id in the cookie. On success the page reloads; on failure an alert is
 * shown. Rendering writes generated collection HTML before the normal page output.
 */
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.Html;
using System;
using System.Web.UI;

namespace MisaZo.Web.Center
{
    public class UserCollection : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack && !base.IsPostBack)
            {
                Util.CheckMemberLogStatusAndRedirect();
                if (base.Request["AutoId"] != null)
                {
                    // int.Parse throws if AutoId is not numeric.
                    MemberCollection entity = new MemberCollection {
                        AutoId = int.Parse(base.Request["AutoId"].ToString()),
                        MemberId = MisaZoCookie.ReadMemberId()
                    };
                    // A positive result is read as at least one entry removed.
                    if (MisaZo.Logic.Shop.DelMemberCollection(entity) > 0)
                    {
                        base.Response.Redirect("UserCollection.aspx");
                    }
                    else
                    {
                        base.RegisterStartupScript("a", "<script>alert('删除失败!');location.href('UserCollection.aspx')</script>");
                    }
                }
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(ProduceHtmlPage.WriteUserCollectionFile());
            base.Render(writer);
        }
    }
}
