/*
 * Admin page that lists top-level locations in a repeater, five per table row, and keeps the
 * autoid request value in a hidden field for the form.
 */
using MisaZo.Web.UI;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace MisaZo.Web.Admin
{
    public class MisaZo_ShipingMethod_Edit : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected HiddenField hidAutoID;
        protected CheckBox CheckBox1;
        protected TextBox txtDefault;
        protected TextBox txtAdd;
        protected CheckBox CheckBox2;
        protected TextBox txtDefault1;
        protected TextBox txtAdd1;
        protected CheckBox CheckBox3;
        protected TextBox txtDefault2;
        protected TextBox txtAdd2;
        protected TextBox txtRemark;
        protected CheckBox cbxjzh;
        protected CheckBox cbxhd;
        protected CheckBox cbxhb;
        protected CheckBox cbxhz;
        protected CheckBox cbxhn;
        protected CheckBox cbxdb;
        protected CheckBox cbxxb;
        protected CheckBox cbxxn;
        protected CheckBox cbxgat;
        protected CheckBox cbxhw;
        protected Repeater Repeater1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The repeater is bound on every load, postbacks included, and the autoid request
            // value is copied into hidAutoID each time.
            Repeater1.DataSource = MisaZo.Logic.Shop.GetLocation(0);
            Repeater1.DataBind();
            hidAutoID.Value = Request["autoid"].ToString();
        }

        protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // After every fifth item a row break is added, so items with index 4, 9 and 14 close
            // their row and open the next one.
            if ((e.Item.ItemIndex + 1) % 5 == 0)
            {
                e.Item.Controls.Add(new LiteralControl("</tr><tr>"));
            }
        }
    }
}
