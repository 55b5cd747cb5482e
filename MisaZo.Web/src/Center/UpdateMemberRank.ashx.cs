/*
 * Upgrades the logged-in member by one rank when their points cover the target rank's requirement,
 * and answers with a status code. The codes are "1" done, "0" already at the top rank, "-1"
 * missing rank data or a failed update, "-2" too few points, "-3" point log not saved, and "-4"
 * not logged in. HandleUpdate picks the target rank, and HandleMemberUpdate saves it, logs the
 * points spent and rewrites the member cookie.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.Html;
using MisaZo.Common;
using System.Timers;

namespace MisaZo.Web.Center
{
    public partial class UpdateMemberRank : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            HandleUpdate();
        }

        private void HandleUpdate()
        {
            int needPointsNum = 0;
            int userPointsNum = 0;
            int newRankId = 0;
            string newRankName = string.Empty;
            string oldRankName = string.Empty;

            if (Util.IsMemberLogged())
            {

                string memberId = MisaZoCookie.ReadMemberId();
                using (DataSet ds = Shop.GetMemberRank())
                {
                    Member memberMl = HtmlUser.GetMemberDetails(memberId);

                    DataView dview = ds.Tables[0].DefaultView;
                    userPointsNum = memberMl.PointNum;

                    // Sorting the view by NeedPointsNum in ascending order puts the cheapest rank
                    // first: with ranks needing 500, 100 and 1000, dview[0] is the one needing
                    // 100.
                    dview.Sort = "NeedPointsNum";

                    //如果会员的等级为0 (普通会员)
                    if (memberMl.RankId <= 0)
                    {
                        // A RankId of 0 or below means no rank yet, so the target is the cheapest
                        // rank in the sorted view.
                        oldRankName = "普通会员";

                        //没有会员级别明细,则返回错误
                        if (Util.CheckDataSet(ds))
                        {
                            newRankName = dview[0]["RankName"].ToString();
                            needPointsNum = Util.ChangeStrToInt(dview[0]["NeedPointsNum"].ToString());
                            newRankId = Util.ChangeStrToInt(dview[0]["autoid"].ToString());
                            //用户的总点数不够升级会员
                            if (userPointsNum >= needPointsNum)
                            {
                                HandleMemberUpdate(memberId, newRankId, needPointsNum, oldRankName, newRankName);
                            }
                            else
                            {
                                this.Response.Write("-2");
                            }
                        }
                        else
                        {
                            this.Response.Write("-1");
                        }
                    }
                    else
                    {
                        // GetNextRankId returns -1 when there is no higher rank, which leads to
                        // the "0" answer.
                        newRankId = Shop.GetNextRankId(memberMl.RankId);
                        if (newRankId != -1)//有下一个级别
                        {
                            // The next rank must also appear in the rank DataSet; otherwise the
                            // answer is "-1".
                            DataRow[] drs = ds.Tables[0].Select("autoid=" + newRankId);
                            //如果存在级别信息
                            if (drs.Length > 0)
                            {
                                MemberRank memberRank = new MemberRank();
                                // One MemberRank object serves both lookups. AutoId is set to the
                                // current rank and that name is read, then AutoId is set to the
                                // new rank, so the two reads must stay in this order.
                                memberRank.AutoId = memberMl.RankId;//获取当前会员等级
                                oldRankName = Shop.GetRankNameByRankId(memberRank);
                                memberRank.AutoId = newRankId;//获取要升级的会员等级
                                newRankName = Shop.GetRankNameByRankId(memberRank);

                                needPointsNum = Util.ChangeStrToInt(drs[0]["NeedPointsNum"].ToString());//要升级的会员等级需要积分數
                                //用户的总点数不够升级会员
                                if (userPointsNum >= needPointsNum)
                                {
                                    HandleMemberUpdate(memberId, newRankId, needPointsNum, oldRankName, newRankName);
                                }
                                else
                                {
                                    this.Response.Write("-2");
                                }
                            }
                            else
                            {
                                this.Response.Write("-1");
                            }
                        }
                        else //已升到最高的会员等级
                        {
                            this.Response.Write("0");
                        }
                    }
                }
            }
            else
            {
                this.Response.Write("-4");
            }
        }
        /// <summary>
        /// Saves the new rank and spends consumePointNum points through Shop.UpdateMemberRank, then
        /// records the spend as a PointLog with IsPlus false and rewrites the member cookie. A "-3"
        /// answer means the rank change was already saved but its log entry was not.
        /// </summary>
        public void HandleMemberUpdate(string memberId, int newRankId, int consumePointNum, string oldRankName, string newRankName)
        {
            Member member = new Member();
            member.MemberId = memberId;
            member.RankId = newRankId;
            int res = Shop.UpdateMemberRank(memberId, newRankId, consumePointNum);
            if (res > 0)
            {
                PointLog poLog = new PointLog
                {
                    MemberId = memberId,
                    IsPlus = false,
                    PointSum = consumePointNum,
                    Remarks = "升级 由 [" + oldRankName + "] 升级到 [ " + newRankName + "] 共消费积分 " + consumePointNum.ToString()
                };
                if (Shop.AddPointLog(poLog) > 0)
                {
                    // The cookie lasts MemberCookieCycleNum days, taken from the global config.
                    TimeSpan ieday = TimeSpan.FromDays(MisaZo.Config.Global.MemberCookieCycleNum);
                    // The discount is looked up with a Member whose RankId is already the new
                    // rank, so the rewritten cookie carries the new rank and its discount
                    // together.
                    decimal rankDiscount = Shop.GetRankDiscountByMemberId(member);
                    MisaZoCookie.WriteMemberCookie(memberId, string.Empty, ieday, rankDiscount, member.RankId);
                    this.Response.Write("1");
                }
                else
                {
                    this.Response.Write("-3");
                }
            }
            else
            {
                this.Response.Write("-1");
            }
        }
    }
}
