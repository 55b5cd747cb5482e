/*
 * Creates a batch of coupons from one admin form. Face value, dates, remarks and the operator's
 * language fill a single Coupon. CreateCoupon turns the prefix and count into '|'-separated serial
 * numbers, and each serial is saved with that Coupon.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Common;
using FredCK.FCKeditorV2;
using system=System;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 添加优惠券页
    /// </summary>
    public partial class _Coupon_Add : MisaZo.Web.UI.BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both values are set before base.Page_Load is called, so they are in place when it
            // runs.
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 75;

            base.Page_Load(sender, e);
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            int successTimes = 0;
            int sum =Util.ChangeStrToInt(txtSum.Text.Trim());
            string couponPre = txtCouponPrefix.Text.Trim();

            Coupon coupon = new Coupon();
            // Balance starts equal to the face value and UserId is empty, so a new coupon belongs
            // to no member.
            coupon.Balance = ChangeStrToDecimal(this.txtFaceValue.Text.Trim());
            coupon.EndTime = Util.ConvertToDateTime(txtEndTime.Value.Trim());
            coupon.FaceValue = ChangeStrToDecimal(this.txtFaceValue.Text.Trim());
            coupon.IsUsed = false;
            coupon.Languages = this.ReadOperatorCurrLanguage();
            coupon.Remarks = txtRemarks.Text.Trim();
            coupon.StartTime =Util.ConvertToDateTime(txtStartTime.Value.Trim());
            coupon.UserId = "";

            // Equal start and end dates pass. A start later than the end only shows the alert, and
            // nothing is saved.
            if (DateTime.Compare(coupon.StartTime, coupon.EndTime) > 0)
            {
                Alert(-1, "[起始时间]不可以在[结束时间]之后");
            }
            else
            {
                string sCouponNum = CreateCoupon(couponPre, sum);
                string[] sArrCoupon = sCouponNum.Split('|');

                for (long i = 0; i < sArrCoupon.Length; i++)
                {
                    // The same Coupon instance is reused, so only SerialNum differs between the
                    // inserted rows.
                    coupon.SerialNum = sArrCoupon[i];
                    if (Shop.AddCoupon(coupon) > 0)
                    {
                        successTimes++;
                    }                
                }

                // The check compares against the requested count: e.g. sum 10 with 9 successful
                // inserts shows the error message.
                if (successTimes == sum)
                {
                    Alert(1, "操作顺利完成");
                }
                else
                {
                    Alert(2, "操作过程中出错,请联系管理员！");
                }
            }
        }
    }
}
