/*
 * Shows the locations returned by Logic.Shop.GetLocation(0) in a Repeater laid out as a table with
 * five cells per row. The page declares fee text boxes, a remark box and region check boxes, but
 * its code only binds the repeater, and it does so on every load, postbacks included.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Web.Admin
{
	public class MisaZo_ShipingMethod_Add : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Repeater Repeater1;
		protected System.Web.UI.WebControls.CheckBox CheckBox1;
		protected System.Web.UI.WebControls.TextBox txtDefault;
		protected System.Web.UI.WebControls.TextBox txtAdd;
		protected System.Web.UI.WebControls.CheckBox CheckBox2;
		protected System.Web.UI.WebControls.TextBox txtDefault1;
		protected System.Web.UI.WebControls.TextBox txtAdd1;
		protected System.Web.UI.WebControls.CheckBox CheckBox3;
		protected System.Web.UI.WebControls.TextBox txtDefault2;
		protected System.Web.UI.WebControls.TextBox txtAdd2;
		protected System.Web.UI.WebControls.TextBox txtRemark;
		protected System.Web.UI.WebControls.CheckBox cbxjzh;
		protected System.Web.UI.WebControls.CheckBox cbxhd;
		protected System.Web.UI.WebControls.CheckBox cbxhb;
		protected System.Web.UI.WebControls.CheckBox cbxhz;
		protected System.Web.UI.WebControls.CheckBox cbxhn;
		protected System.Web.UI.WebControls.CheckBox cbxdb;
		protected System.Web.UI.WebControls.CheckBox cbxxb;
		protected System.Web.UI.WebControls.CheckBox cbxxn;
		protected System.Web.UI.WebControls.CheckBox cbxgat;
		protected System.Web.UI.WebControls.CheckBox cbxhw;

		protected void Page_Load(object sender, System.EventArgs e)
		{
            Repeater1.DataSource = Logic.Shop.GetLocation(0);
			Repeater1.DataBind();
		}

		protected void Repeater1_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			// ItemIndex is zero-based, so adding one and taking modulo 5 closes the row after the
			// 5th, 10th, 15th and later multiples of five, by inserting "</tr><tr>" into the
			// markup.
			if (((e.Item.ItemIndex + 1) % 5) == 0)
			{
				e.Item.Controls.Add(new System.Web.UI.LiteralControl("</tr><tr>"));
			}
		}
	}
}
