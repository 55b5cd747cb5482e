/*
 * Records at most one vote per browser. It reads the AutoId request value and, if the vote cookie
 * check allows it, passes the number to SetVoteItemValue. It sets the cookie only when the vote
 * succeeds and writes a plain-text result message.
 */
using System;
using System.Web;

namespace MisaZo.Web
{
    /// <summary>
    /// Vote 的摘要说明
    /// </summary>
    public class Vote : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The HttpRequest indexer searches the query string, form, cookies and server
                // variables, in that order.
                if (Request["AutoId"] != null)
                {
                    int AutoId = MisaZo.Common.Util.ChangeStrToInt(Request["AutoId"].ToString());
                    // A true result lets the vote go ahead; false means this browser already
                    // voted, so nothing is recorded.
                    if (MisaZo.Common.MisaZoCookie.ReadVoteCookie())
                    {
                        //投票


                        if (MisaZo.Logic.Shop.SetVoteItemValue(AutoId) > 0)
                        {
                            //写cookie标志，防止重复投票
                            MisaZo.Common.MisaZoCookie.WriteVoteCookie();
                            Response.Write("投票成功!");
                        }
                        else
                        {
                            Response.Write("投票失败!");
                        }
                    }
                    else
                    {
                        Response.Write("对不起!您已经投过票了!");
                    }
                }
                else
                {
                    // Reached when no AutoId is supplied at all; a value that is present but not
                    // numeric still goes through ChangeStrToInt.
                    Response.Write("参数传递有误!");
                }
            }

        }
    }
}
