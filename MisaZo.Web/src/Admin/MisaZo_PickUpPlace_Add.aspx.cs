/*
 * Admin page that adds a pickup place. BindData fills the province list behind a "0" placeholder,
 * and the add button copies the form fields into a PickUpPlace and passes the result of
 * Shop.AddPickUpPlace to AddAlert.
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
	/// 自提点添加
	/// </summary>
	public partial class MisaZo_PickUpPlace_Add : BackPageParent
	{

		protected void Page_Load(object sender, EventArgs e)
		{
			// Both rights values are set before base.Page_Load so they are in place when it runs.
			IsNeedCheckRights = true;
			BrowerRightsIntValue = 10;
			base.Page_Load(sender, e);
		}

		protected void btnAdd_Click(object sender, EventArgs e)
		{
			PickUpPlace info = new PickUpPlace();
			info.Address = txtAddress.Text;
			info.CityName = hidCityName.Value;
			info.EntityShopName = txtEntityShopName.Text;
			info.Region = txtRegion.Text;
			info.Remarks = txtRemarks.Text;
			// The selected province value becomes AreaId; with the placeholder still selected it
			// is 0.
			info.AreaId = Convert.ToInt32(ddlProName.Value);
			AddAlert(Shop.AddPickUpPlace(info), null);
		}

		protected override void BindData()
		{
			//绑定省
			ddlProName.DataSource = Shop.GetLocation(0);
			ddlProName.DataValueField = "AutoId";
			ddlProName.DataTextField = "AreaName";
			ddlProName.DataBind();
			// The province list is headed by a placeholder with value "0". The city list starts
			// with only its own placeholder, and the city name that is saved comes from
			// hidCityName, not from that list.
			ddlProName.Items.Insert(0, new ListItem("--请选择--", "0"));
			//绑定市第一次为空
			ddlCityName.Items.Insert(0, new ListItem("--请选择--", "0"));
		}
	}
}
