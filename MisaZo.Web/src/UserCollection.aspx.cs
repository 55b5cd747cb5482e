/*
 * On first load, this checks the member login and can delete one collection entry by AutoId for
 * the member in the cookie. It returns to this page on success or shows an alert on failure, and
 * it renders generated HTML ahead of the page.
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
using MisaZo.Config;
using MisaZo.Web.Html;
using MisaZo.Web.UI;

namespace MisaZo.Web
{
    public class UserCollection : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                MisaZo.Common.Util.CheckMemberLogStatusAndRedirect();
                #region goddsID操作
                if (Request["AutoId"] != null)
                {
                    MemberCollection mc = new MemberCollection();
                    // int.Parse throws if AutoId is not numeric.
                    mc.AutoId = int.Parse(Request["AutoId"].ToString());
                    // Pairing the entry id with the cookie's member id limits the delete to that
                    // member's own entries.
                    mc.MemberId = MisaZoCookie.ReadMemberId();
                    int i = MisaZo.Logic.Shop.DelMemberCollection(mc);
                    if (i > 0)
                    {
                        this.Response.Redirect("UserCollection.aspx");
                    }
                    else
                    {
                        // The startup script shows the alert and then reloads this page.
                        this.RegisterStartupScript("a", "<script>alert('删除失败!');location.href='UserCollection.aspx';</script>");
                    }
                }
                #endregion

            }
        }
        protected override void Render(HtmlTextWriter writer)
        {

            // Generated collection markup is written before the page's own controls render.
            writer.Write(ProduceHtmlPage.WriteUserCollectionFile());
            base.Render(writer);
        }


    }
}
