/*
 * Admin list page for pick-up places on the BackPageParent template. Page_Load enables the rights
 * check, and the overrides give the base a paged listing, a row count, grid binding and
 * single-record deletion. The default and search listings build the same unfiltered query through
 * Shop.SearchPickUpPlace. The count goes through Shop.GetPickUpPlace instead.
 */
using System;
using System.Data;
using MisaZo.Web.UI;
using MisaZo.Common;
using MisaZo.Logic;
using MisaZo.Entity;

namespace MisaZo.Web.Admin
{
    public class MisaZo_PickUpPlace : MisaZo.Web.UI.BackPageParent
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.LinkButton lbDelAll;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectAll;
        protected System.Web.UI.WebControls.GridView griActivity;
        protected System.Web.UI.WebControls.TextBox txtPageSize;
        protected System.Web.UI.WebControls.LinkButton lbtnFirst;
        protected System.Web.UI.WebControls.LinkButton lbtnPrev;
        protected System.Web.UI.WebControls.LinkButton lbtnNext;
        protected System.Web.UI.WebControls.LinkButton lbtnLast;
        protected System.Web.UI.WebControls.TextBox txtGoPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            // Set before base.Page_Load so the values are in place when the base handler runs.
            BrowerRightsIntValue = 9;
            base.Page_Load(sender, e);
        }

        protected override DataSet DefaultDataSet()
        {
            MisaZo.Entity.PickUpPlace pickUpPlace = new MisaZo.Entity.PickUpPlace();
            pickUpPlace.ColumnList = "*";
            pickUpPlace.PageSize = PageSize();
            pickUpPlace.PageIndex = PageIndex();
            return MisaZo.Logic.Shop.SearchPickUpPlace(pickUpPlace);
        }

        protected override DataSet SearchDataSet()
        {
            MisaZo.Entity.PickUpPlace pickUpPlace = new MisaZo.Entity.PickUpPlace();
            pickUpPlace.ColumnList = "*";
            pickUpPlace.PageIndex = PageIndex();
            pickUpPlace.PageSize = PageSize();
            return MisaZo.Logic.Shop.SearchPickUpPlace(pickUpPlace);
        }

        protected override DataSet PageDataSet()
        {
            MisaZo.Entity.PickUpPlace pPickUpPlace = new MisaZo.Entity.PickUpPlace();
            // Only count(*) is requested and no page size or index is set, so the call yields the
            // total across all pages.
            pPickUpPlace.ColumnList = "count(*)";
            return MisaZo.Logic.Shop.GetPickUpPlace(pPickUpPlace);
        }

        protected override void BindData()
        {
            griActivity.DataSource = GetDataSet();
            griActivity.DataBind();
            txtPageSize.Text = PageSize().ToString();
            txtGoPage.Text = PageIndex().ToString();
        }

        protected override int DeleteRecord(string paramStr)
        {
            MisaZo.Entity.PickUpPlace pickUpPlace
                = new MisaZo.Entity.PickUpPlace();

            // The id string is converted with Util.ChangeStrToInt and stored on a fresh entity
            // whose AutoId is then passed on. No other entity field is used.
            pickUpPlace.AutoId = Util.ChangeStrToInt(paramStr);
            return Shop.DelPickUpPlace(pickUpPlace.AutoId);
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Sends the value 12 and the ids gathered in the hidden field to the base batch
            // delete.
            this.DeleteInBatch(12, hidSelectAll.Value.ToString());
        }
    }
}
