/*
 * Admin page that edits one pickup place. BindData fills the province list, then loads the record
 * named by the autoid parameter into the form, or shows a tip when the parameter is unreadable or
 * no record exists. On the server side the city list holds only the saved city; the selected city
 * is carried in hidCityName, which the save handler reads to build the model it sends to
 * EditPickUpPlace.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MisaZo.Web;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Json.Util;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 自提点编辑
    /// </summary>
    public partial class MisaZo_PickUpPlace_Edit : MisaZo.Web.UI.BackPageParent
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 94;
            base.Page_Load(sender, e);
        }

        protected override void BindData()
        {
            //获取所有的省份
            ddlProName.DataSource = MisaZo.Logic.Shop.GetLocation(0);
            // Each option's value is the location's AutoId and its text the AreaName, so the
            // selected value is a numeric area id.
            ddlProName.DataValueField = "AutoId";
            ddlProName.DataTextField = "AreaName";
            ddlProName.DataBind();

            int autoId = base.GetPageParamsAndToInt("autoid");
            if (autoId != PageParamReadErrorParams)
            {
                PickUpPlace pp = MisaZo.Logic.Shop.GetPickUpPlace(autoId);
                if (pp != null)
                {
                    txtAddress.Text = pp.Address;
                    // The saved city is inserted as the first option so that the list shows it
                    // even though only provinces are bound here.
                    ddlCityName.Items.Insert(0, new ListItem(pp.CityName, pp.CityName));
                    hidCityName.Value = pp.CityName;
                    txtEntityShopName.Text = pp.EntityShopName;
                    txtRegion.Text = pp.Region;
                    txtRemarks.Text = pp.Remarks;
                    lblAutoId.Text = pp.AutoId.ToString();
                    base.SetSelectedItem(ddlProName, pp.AreaId.ToString());
                }
                else
                {
                    NonDataTip();
                }
            }
            else
            {
                PageParamReadErrorTip();
            }
            // base.BindData runs last, after the form fields are filled.
            base.BindData();
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            int autoId = base.GetPageParamsAndToInt("autoid");
            // Without a readable autoid the click does nothing.
            if (autoId != PageParamReadErrorParams)
            {
                PickUpPlace model = new PickUpPlace();
                model.Address = txtAddress.Text;
                model.AutoId = autoId;
                model.CityName = hidCityName.Value;
                model.EntityShopName = txtEntityShopName.Text;
                model.Region = txtRegion.Text;
                model.Remarks = txtRemarks.Text;
                // Convert.ToInt32 throws if the selected province value is not numeric.
                model.AreaId = Convert.ToInt32(ddlProName.Value);
                EditAlert(MisaZo.Logic.Shop.EditPickUpPlace(model), null);
                // After saving, the city list is rebuilt with just the posted city so the page
                // keeps showing it.
                ddlCityName.Items.Clear();
                ddlCityName.Items.Insert(0, new ListItem(hidCityName.Value, hidCityName.Value));
            }

        }
    }
}
