/*
 * Handles a login post: it checks the session check code, then looks the member up with an
 * MD5-hashed password and, on success, records the login. The response body is only a status code:
 * "0" success, "-1" or "-2" for a failed lookup or empty fields, "-3" for a missing or mismatched
 * check code.
 */
using System;
using System.Web;
using MisaZo.Entity;
using System.Data;
using MisaZo.Logic;
using MisaZo.Common;

namespace MisaZo.Web.Handler.Member
{
    /// <summary>
    /// Session state is required because the check code is read from Session.
    /// </summary>
    public class Login : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        public void ProcessRequest(HttpContext context)
        {
            string isSuccess = string.Empty;
            string memberId = Util.GetPageParams("MemberId");
            string pass = Util.GetPageParams("Password");
            string checkCode = Util.GetPageParams("CheckCode");
            if ((HttpContext.Current.Session["CheckCode"] != null))
            {
                string checkSessionCode = HttpContext.Current.Session["CheckCode"].ToString().ToLower();
                // The comparison ignores case, so the ToLower above does not change the outcome; a
                // null posted code never matches and yields "-3".
                if (string.Equals(checkSessionCode, checkCode, StringComparison.OrdinalIgnoreCase))
                {
                    if (!string.IsNullOrEmpty(memberId) && !string.IsNullOrEmpty(pass))
                    {
                        //判断用户等级状态
                        int userStatusId = -1;
                        MisaZo.Entity.Member member = new Entity.Member();
                        member.MemberId = memberId;
                        member.Pwd = Util.EncryptPassword(pass, "MD5");
                        member.Languages = MisaZoCookie.ReadMemberLanguage();
                        using (DataSet ds = Logic.Shop.GetMemberByMemberId(member))
                        {
                            if (Util.CheckDataSet(ds))
                            {
                                // The rank id comes from the first row's "rankid" column;
                                // userStatusId stays -1 when no row is found or conversion throws.
                                object statusId = ds.Tables[0].Rows[0]["rankid"];
                                try
                                {
                                    userStatusId = (statusId == null) ? userStatusId : Util.ChangeStrToInt(statusId.ToString());
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }

                        // Only a positive result logs the member in; -1 and every other value map
                        // to "-1" and "-2" respectively.
                        int result = Logic.Shop.SearchUIMember(member);
                        if (result > 0)
                        {
                            // The cookie lifetime is a whole number of days from configuration,
                            // e.g. 30 gives a 30-day span.
                            TimeSpan ts = TimeSpan.FromDays(MisaZo.Config.Global.MemberCookieCycleNum);
                            Util.MemberLogin(memberId, string.Empty, ts, Logic.Shop.GetRankDiscountByMemberId(new Entity.Member(memberId)), userStatusId);
                            isSuccess = "0";
                        }
                        else if (result == -1)
                        {
                            isSuccess = "-1";
                        }
                        else
                        {
                            isSuccess = "-2";
                        }
                    }
                    else
                    {
                        isSuccess = "-2";
                    }
                }
                else
                {
                    isSuccess = "-3";
                }
            }
            else
            {
                isSuccess = "-3";
            }
            context.Response.Write(isSuccess);
        }

        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET create a new handler for each request.
                return false;
            }
        }
    }
}
