/*
 * Edits one coupon identified by the "autoid" page parameter. BindData loads that row into the
 * form and selects the stored UserId in the member list that BindExtraData fills. btnEdit_Click
 * reads the form back into a Coupon and saves it through Shop.EditCoupon once the dates are in
 * order. The serial number is shown in a label, so it is carried through unchanged rather than
 * edited.
 */
using System;
using System.Data;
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
    /// 优惠券编辑页
    /// </summary>
    public partial class _Coupon_Edit : MisaZo.Web.UI.BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        { 
            //网站操作员验证
            IsNeedCheckRights = true;
            //当前权限的整型值 
            BrowerRightsIntValue = 76;
            //执行父类中的Page_load事件
            base.Page_Load(sender, e);
        }

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            Coupon coupon = new Coupon();
            // The id is read from the page parameter again rather than from stored state, so the
            // request must still carry autoid when the button is clicked.
            coupon.AutoId =GetPageParamsAndToInt("autoid");
            coupon.Balance = ChangeStrToDecimal(this.txtBalance.Text.Trim());
            coupon.EndTime = Util.ConvertToDateTime(txtEndTime.Value);
            coupon.FaceValue = ChangeStrToDecimal(this.txtFaceValue.Text.Trim());
            coupon.IsUsed = chkIsUsed.Checked;
            coupon.Remarks = txtRemarks.Text.Trim();
            coupon.SerialNum = this.lblSerialNum.Text.Trim();
            coupon.StartTime = Util.ConvertToDateTime(txtStartTime.Value);
            coupon.UserId = txtUserId.Value.Trim();

            // A start after the end is rejected and nothing is saved; equal dates are allowed.
            if (DateTime.Compare(coupon.StartTime, coupon.EndTime) > 0)
            {
                Alert(-1, "[起始时间]不可以在[结束时间]之后");
            }
            else
            {
                this.EditAlert(Shop.EditCoupon(coupon));
            }
        }

        #region 重写绑定数据方法
        /// <summary>
        /// 重写绑定数据方法
        /// </summary>
        protected override void BindData()
        {
            int autoid =GetPageParamsAndToInt("autoid");
            // An autoid equal to the PageParamReadErrorParams sentinel skips the lookup and shows
            // the parameter error tip instead.
            if (autoid != PageParamReadErrorParams)
            {
                using (DataSet ds = Shop.GetCoupon(autoid))
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        // The stored value is parsed and reformatted, so the date inputs show only
                        // yyyy-MM-dd even when the column holds a time part.
                        txtStartTime.Value = ConvertToDateTime(dr["StartTime"].ToString()).ToString("yyyy-MM-dd");
                        txtEndTime.Value = ConvertToDateTime(dr["EndTime"].ToString()).ToString("yyyy-MM-dd");
                        lblSerialNum.Text = dr["SerialNum"].ToString();
                        txtBalance.Text = dr["Balance"].ToString();
                        txtFaceValue.Text = dr["FaceValue"].ToString();
                        txtRemarks.Text =dr["Remarks"].ToString();
                        txtUserId.Value = dr["UserId"].ToString();
                        // UserId goes into both the text input and the dropdown selection, but
                        // btnEdit_Click reads the saved value from txtUserId only.
                        SetSelectedItem(ddlMember, dr["UserId"].ToString());
                        chkIsUsed.Checked = ChangeStrToBool(dr["IsUsed"].ToString());
                        
                    }
                    else
                    {
                        NonDataTip();
                    }
                }
            }
            else
            {
                PageParamReadErrorTip();
            }
        }

        protected override void BindExtraData()
        {
            Member member = new Member();
            // Only MemberId and AutoId are requested, and the dropdown uses MemberId as both its
            // text and its value.
            member.PageIndex = 0;
            member.ColumnList = "[MemberId],[AutoId]";
            BindCtrlHTMLDDL(Shop.GetMember(member), "MemberId", "MemberId", this.ddlMember);
        }
        #endregion




    }
}
