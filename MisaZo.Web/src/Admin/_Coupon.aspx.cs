/*
 * Lists coupons in a paged grid, filters them by serial number, time range, used status, face
 * value and user, and deletes selected coupons. The base page drives the overrides. DefaultDataSet
 * and SearchDataSet each fetch one page of the display columns, unfiltered or filtered.
 * PageDataSet asks for count(*) and picks filtered or unfiltered by whether ViewState["search"] is
 * set. DeleteRecord removes one coupon by id, and lbDelAll_Click passes the selected ids to the
 * base DeleteInBatch.
 */
namespace MisaZo.Web.Admin
{
    using MisaZo.Common;
    using MisaZo.Entity;
    using MisaZo.Logic;
    using MisaZo.Web.UI;
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class _Coupon : BackPageParent
    {
        protected Button Button1;
        protected DropDownList ddlIsUsed;
        protected HtmlForm form1;
        protected GridView griCoupon;
        protected HtmlInputHidden hidSelectAll;
        protected LinkButton lbDelAll;
        protected LinkButton lbtnFirst;
        protected LinkButton lbtnLast;
        protected LinkButton lbtnNext;
        protected LinkButton lbtnPrev;
        protected TextBox txtEndTime;
        protected TextBox txtFaceValue;
        protected TextBox txtFullName;
        protected TextBox txtGoPage;
        protected TextBox txtSerialNum;
        protected TextBox txtStartTime;

        /// <summary>
        /// Returns true only while the current time is earlier than the given value: an end time of
        /// tomorrow gives true, one of yesterday gives false. obj must not be null, since ToString
        /// is called on it.
        /// </summary>
        public bool CheckTime(object obj)
        {
            if (DateTime.Compare(DateTime.Now, Util.ConvertToDateTime(obj.ToString())) < 0)
            {
                return true;
            }
            return false;
        }

        protected override void BindData()
        {
            this.griCoupon.DataSource = base.GetDataSet();
            this.griCoupon.DataBind();
        }

        /// <summary>
        /// Empty override, so this page adds no show or hide step of its own.
        /// </summary>
        protected override void CheckToShowOrHide()
        {
        }

        protected override int DeleteRecord(string paramStr)
        {
            // paramStr is the id text of one row; only AutoId is set on the coupon handed to
            // Shop.DelCoupon.
            int autoId = Util.ChangeStrToInt(paramStr);
            return Shop.DelCoupon(new MisaZo.Entity.Coupon { AutoId = autoId });
        }

        protected override DataSet DefaultDataSet()
        {
            MisaZo.Entity.Coupon coupon = new MisaZo.Entity.Coupon {
                ColumnList = "[AutoId],[SerialNum],[FaceValue],[Balance],[UserId],[IsUsed],[StartTime],[EndTime]",
                PageIndex = base.PageIndex(),
                PageSize = base.PageSize()
            };
            return Shop.GetCoupon(coupon);
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Ids of the selected rows come from the hidden field; 77 is the rights value passed
            // for the delete.
            base.DeleteInBatch(77, this.hidSelectAll.Value.ToString());
        }

        protected override DataSet PageDataSet()
        {
            MisaZo.Entity.Coupon coupon = new MisaZo.Entity.Coupon();
            // With the search flag set, the count uses the same filters as SearchDataSet, so the
            // count and the listed rows agree. Without it, the unfiltered count matches
            // DefaultDataSet. No page index or size is set here.
            if (this.ViewState["search"] != null)
            {
                coupon.SerialNum = this.txtSerialNum.Text.Trim();
                coupon.StartTime = base.ConvertToDateTime(this.txtStartTime.Text.Trim());
                coupon.EndTime = base.ConvertToDateTime(this.txtEndTime.Text.Trim());
                // The drop-down value "null" means no filter on used status, and IsUsed stays
                // unset; any other value is turned into true or false.
                if (this.ddlIsUsed.SelectedValue.Trim() != "null")
                {
                    coupon.IsUsed = new bool?(Util.ChangeStrToBool(this.ddlIsUsed.SelectedValue.Trim()));
                }
                // Face value and user filters are read the same way as in SearchDataSet, so the
                // two stay in step.
                coupon.FaceValue = base.ConvertToDecimal(this.txtFaceValue.Text.Trim());
                coupon.UserId = this.txtFullName.Text.Trim();
                coupon.ColumnList = "count(*)";
                return Shop.SearchCoupon(coupon);
            }
            coupon.ColumnList = "count(*)";
            return Shop.GetCoupon(coupon);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Rights are set before base.Page_Load runs; 74 is the rights value for viewing this
            // list.
            base.IsNeedCheckRights = true;
            base.BrowerRightsIntValue = 74;
            base.Page_Load(sender, e);
        }

        protected override DataSet SearchDataSet()
        {
            MisaZo.Entity.Coupon coupon = new MisaZo.Entity.Coupon {
                SerialNum = this.txtSerialNum.Text.Trim(),
                StartTime = base.ConvertToDateTime(this.txtStartTime.Text.Trim()),
                EndTime = base.ConvertToDateTime(this.txtEndTime.Text.Trim()),
                UserId = this.txtFullName.Text.Trim(),
                FaceValue = base.ConvertToDecimal(this.txtFaceValue.Text.Trim())
            };
            if (this.ddlIsUsed.SelectedValue.Trim() != "null")
            {
                coupon.IsUsed = new bool?(Util.ChangeStrToBool(this.ddlIsUsed.SelectedValue.Trim()));
            }
            // Same column list as DefaultDataSet, so the grid binds the same columns with or
            // without a search.
            coupon.ColumnList = "[AutoId],[SerialNum],[FaceValue],[Balance],[UserId],[IsUsed],[StartTime],[EndTime]";
            coupon.PageIndex = base.PageIndex();
            coupon.PageSize = base.PageSize();
            return Shop.SearchCoupon(coupon);
        }
    }
}
