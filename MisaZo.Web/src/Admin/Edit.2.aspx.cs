/*
 * Loads one member's record into an admin edit form and saves the editable fields back. BindData
 * first resolves the record's AutoId, either directly from the page parameters or by decrypting a
 * member id and looking it up. It then fills the rank drop-down, the read-only labels and the
 * editable boxes, and stores AutoId in ViewState. btnEdit_Click reads that ViewState entry and the
 * stored password left in lblPassword, so it depends on BindData having loaded the same record.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MisaZo.Web.UI;
using MisaZo.Common;

namespace MisaZo.Web.Admin
{
    /// <summary>
    ///页面功能:编辑会员资料
    /// </summary>
    public partial class MisaZo_Member_Edit : BackPageParent
    {
        #region 页面加载
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Both properties are assigned before base.Page_Load is called, so they are already
            // set when that method runs.
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 88;
            base.Page_Load(sender, e);
        }
        #endregion
        #region 数据绑定
        /// <summary>
        /// 数据绑定
        /// </summary>
        protected override void BindData()
        {
            MisaZo.Entity.Member m = new MisaZo.Entity.Member();
            // AutoId starts at the PageParamReadErrorParams sentinel and keeps it when no id is
            // found, for example when the member lookup returns no rows, which leads to
            // PageParamReadErrorTip below.
            int AutoId = PageParamReadErrorParams;
            string MemberId = string.Empty;

            // Only the case with autoid present and memid absent reads the id directly; every
            // other case, including both or neither present, goes through the encrypted memid.
            if (Request.QueryString["autoid"] != null && Request.QueryString["memid"] == null)
            {
                //只获得id  
                AutoId = Util.ChangeStrToInt(GetPageParam("AutoId").ToString());
            }
            else
            {
                //获得会员id
                MemberId = base.UrlParamDecrypt("memid");
                // The member id is wrapped in an entity for GetMemberByMemberId, and only the
                // first row's autoid is used; the nested checks leave AutoId at the sentinel when
                // the data set, its first table or its rows are missing.
                MisaZo.Entity.Member member_model = new MisaZo.Entity.Member();
                member_model.MemberId = MemberId;
                //通过会员编号找到会员id
                using (System.Data.DataSet ds = MisaZo.Logic.Shop.GetMemberByMemberId(member_model))
                {
                    if (ds != null)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                AutoId = ChangeStrToInt(ds.Tables[0].Rows[0]["autoid"].ToString());
                            }
                        }
                    }
                }
            }

            //如果AutoId获取失败，不进行操作
            if (AutoId != PageParamReadErrorParams)
            {
                //绑定会员等级资料，构成会员等级列表
                MisaZo.Entity.MemberRank memberRank = new MisaZo.Entity.MemberRank();
                // Only the rank name and id are requested, the two values each list item needs, as
                // text and value.
                memberRank.ColumnList = "[RankName],[AutoId]";
                memberRank.PageIndex = 0;

                System.Data.DataSet dsTemp = MisaZo.Logic.Shop.GetMemberRank(memberRank);
                if (dsTemp.Tables[0].Rows.Count > 0)
                {
                    System.Data.DataTable dt = dsTemp.Tables[0];
                    for (int i = 0; i < dsTemp.Tables[0].Rows.Count; i++)
                    {
                        System.Web.UI.WebControls.ListItem itemTemp = new System.Web.UI.WebControls.ListItem(dt.Rows[i]["RankName"].ToString(), dt.Rows[i]["AutoId"].ToString());
                        ddlRankId.Items.Add(itemTemp);
                    }
                }

                System.Data.DataSet ds = MisaZo.Logic.Shop.GetMember(AutoId);
                if (ds != null)
                {
                    System.Data.DataRow dr = ds.Tables[0].Rows[0];
                    lblMemberId.Text = dr["MemberId"].ToString();//会员登陆时使用的编号
                    lblFullName.Text = dr["FullName"].ToString();//会员的姓名
                    lblPassword.Text = dr["Password"].ToString();//会员登陆时所使用的密码

                    lblPwdHint.Text = dr["PwdHint"].ToString();//会员的密码提示问题
                    lblPwdHintAnswer.Text = dr["PwdHintAnswer"].ToString();//会员密码提示问题的答案

                    lblTelephone.Text = dr["Telephone"].ToString();//会员的固定电话
                    lblCellPhone.Text = dr["CellPhone"].ToString();//会员的手机号码
                    lblFax.Text = dr["Fax"].ToString();//会员的传真
                    lblEmail.Text = dr["Email"].ToString();//会员的邮箱地址

                    lblOrigin.Text = dr["Origin"].ToString();//会员的所在地区(省市)

                    // A Sex value the converter reads as true shows 男, anything else 女.
                    lblSex.Text = Util.ChangeStrToBool(dr["Sex"].ToString()) ? "男" : "女";//会员的性别


                    lblZipCode.Text = dr["ZipCode"].ToString();//会员的邮政编码

                    lblBrithday.Text = dr["BirthDay"].ToString();//会员的生日

                    lblAddress.Text = dr["Address"].ToString();//会员的具体地址

                    lblQQ.Text = dr["QQ"].ToString();//会员的QQ 账号
                    lblMsn.Text = dr["Msn"].ToString();
                    lblOtherContactMethod.Text = dr["OtherContactMethod"].ToString();

                    lblCompanyName.Text = dr["CompanyName"].ToString();//会员的公司名称
                    lblFirmContactMethod.Text = dr["FirmContactMethod"].ToString();//会员公司名称对应的联系方式

                    lblAddingTime.Text = Util.ConvertToDateTime(dr["AddingTime"].ToString()).ToString("yyyy年MM月dd日");
                    // A blank AlteringTime shows 暂无 instead of a formatted date, and the next line
                    // does the same for LastLogingTime; DataTable column lookup ignores case, so
                    // the lowercase name finds the same column.
                    lblAlteringTime.Text = dr["alteringtime"].ToString().Trim().Length != 0 ? Util.ConvertToDateTime(dr["AlteringTime"].ToString()).ToString("yyyy年MM月dd日") : "暂无";
                    lblLastLogingTime.Text = dr["LastLogingTime"].ToString().Trim().Length != 0 ? Util.ConvertToDateTime(dr["LastLogingTime"].ToString()).ToString("yyyy年MM月dd日") : "暂无";
                    lblLoginNum.Text = dr["LoginNum"].ToString();

                    txtPointNum.Text = dr["PointNum"].ToString();//会员在该购物商城的积分
                    txtAccountBalance.Text = dr["AccountBalance"].ToString();//会员的账户余额

                    MisaZo.Entity.MemberRank rank = new MisaZo.Entity.MemberRank();
                    // The stored RankId drives both the label, through a name lookup, and the
                    // drop-down, which selects the item whose value equals that id.
                    rank.AutoId = Util.ChangeStrToInt(dr["RankId"].ToString());

                    lblRankId.Text = MisaZo.Logic.Shop.GetRankNameByRankId(rank);
                    ddlRankId.Text = rank.AutoId.ToString();

                    lblRegIP.Text = dr["RegIP"].ToString();//会员注册时使用的IP地址
                    lblRecommendManId.Text = dr["RecommendManId"].ToString();//会员的推荐人编号

                    // A flag read as true gives "0" and selects index 0, false selects index 1, so
                    // each drop-down must list the true option first; btnEdit_Click reads these
                    // controls back, and the ban check there relies on index 0 meaning banned.
                    ddlIsBanned.SelectedIndex = Util.ChangeStrToInt(Util.ChangeStrToBool(dr["IsBanned"].ToString()) ? "0" : "1");
                    ddlIsVerified.SelectedIndex = Util.ChangeStrToInt(Util.ChangeStrToBool(dr["IsVerified"].ToString()) ? "0" : "1");

                    txtBanTime.Value = dr["BanTime"].ToString();
                    txtBanPeriod.Text = dr["BanPeriod"].ToString();

                    txtBackRemarks.Text = dr["BackRemarks"].ToString();

                    lblTotalConsumingSum.Text = dr["TotalConsumingSum"].ToString();

                    // Set only when a row was loaded; btnEdit_Click needs this entry to know which
                    // record to update.
                    this.ViewState["AutoId"] = dr["AutoId"].ToString();
                }
            }
            else
            {
                PageParamReadErrorTip();
            }
        }

        /// <summary>
        /// 编辑会员资料
        /// </summary>
        protected void btnEdit_Click(object sender, System.EventArgs e)
        {
            MisaZo.Entity.Member member_model = new MisaZo.Entity.Member();
            // Requires the AutoId entry BindData stores in ViewState; with no entry, ToString on
            // the null value throws.
            member_model.AutoId = Util.ChangeStrToInt(this.ViewState["AutoId"].ToString());

            //如果密码为空,就不更新密码,否则更新该字段,并加密保存
            if (txtPwd.Text != "")
            {
                // A non-empty password box is trimmed and passed to EncryptPassword with "MD5"; an
                // empty box reuses the value BindData put in lblPassword, so the label must still
                // hold it on postback.
                member_model.Password = base.EncryptPassword(txtPwd.Text.Trim(), "MD5");
            }
            else
            {
                member_model.Password = lblPassword.Text.Trim();
            }

            member_model.PointNum = Util.ChangeStrToInt(txtPointNum.Text.Trim());
            member_model.AccountBalance = Util.ChangeStrToDecimal(txtAccountBalance.Text.Trim());

            // With no selected value, RankId keeps whatever the new entity holds.
            if (ddlRankId.SelectedValue.Trim() != "")
            {
                member_model.RankId = Util.ChangeStrToInt(ddlRankId.SelectedValue.Trim());
            }

            member_model.IsVerified = Util.ChangeStrToBool(ddlIsVerified.SelectedValue.Trim());
            member_model.IsBanned = Util.ChangeStrToBool(ddlIsBanned.SelectedValue.Trim());

            member_model.BanTime = Util.ConvertToDateTime(txtBanTime.Value.Trim());
            member_model.BanPeriod = Util.ChangeStrToInt(txtBanPeriod.Text.Trim());
            member_model.BackRemarks = txtBackRemarks.Text.Trim();

            // With banned chosen (index 0) and no start time, nothing is saved: the alert appears
            // only if the period is also empty, otherwise the method returns without saving or
            // alerting. Every other case, including not banned with empty fields, runs EditMember.
            if (ddlIsBanned.SelectedIndex == 0 && txtBanTime.Value == "")
            {
                if (txtBanPeriod.Text == "")
                {
                    MisaZo.Common.MsgBox.Alert(1, "禁用该用户必须输入禁用开始时间和时间长度!");
                }
            }
            else
            {
                // EditAlert receives EditMember's result and shows the outcome message.
                MisaZo.Common.MsgBox.EditAlert(MisaZo.Logic.Shop.EditMember(member_model), null); //操作提示(因为这个页面只有修改所有不判断实体属性
            }
        }
        #endregion
    }
}
