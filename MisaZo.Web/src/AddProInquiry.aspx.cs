/*
 * Handles a product inquiry post and answers with a short status string rather than a page: "-3"
 * when inquiries are switched off or no config row comes back, "1" when the inquiry is saved, and
 * "-1" when the save returns zero or less. It first reads the inquiry switch from the shop config.
 * It then takes the title, content, login flag and product id from the request and masks each
 * configured filter word in the content. Finally it fills a new inquiry record marked unchecked,
 * unreplied and unshielded, and saves it.
 */
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using System;
using System.Data;
using MisaZo.Web.Html;

namespace MisaZo.Web
{
    public class AddProInquiry : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string msg = "对不起,商品咨询功能暂未开启";

            #region 商品咨询开关
            // Only the first config row is needed, so the query asks for page 1 with a page size
            // of one.
            ConfigController search = new ConfigController();
            search.PageIndex = 1;
            search.PageSize = 1;
            search.ColumnList = "*";

            using (DataSet ds = MisaZo.Logic.Shop.GetConfigcontroller(search))
            {
                // A missing or empty data set is handled the same as a closed switch: both write
                // "-3" and stop before any request value is read.
                if (Util.CheckDataSet(ds))
                {
                    bool inquiryOpen = Util.ChangeStrToBool(ds.Tables[0].Rows[0]["InquiryOpen"].ToString());

                    if (!inquiryOpen)
                    {
                        Response.Write("-3");
                        return;
                    }
                }
                else
                {
                    Response.Write("-3");
                    return;
                }
            }
            #endregion

            //语言过滤词组
            string inquiryFilterWords = MisaZo.Web.Html.HtmlContent.GetSiteInfo.InquiryFilterWords;
            //获取商品标题
            string proTitle = Server.UrlDecode(Request["Title"].ToString());
            //获取商品内容
            string proContent = Server.UrlDecode(Request["Content"].ToString());
            //是否登录
            bool isLogged = Util.ChangeStrToBool(Server.UrlDecode(Request["Logged"].ToString()));
            //商品编号
            int prodId = int.Parse(Request["ProId"].ToString());

            string email = string.Empty;

            string memberId = MisaZo.Common.MisaZoCookie.ReadMemberId();
            // An empty member id from the cookie falls back to the anonymous label.
            memberId = memberId.Length > 0 ? memberId : "匿名";

            // The Logged flag from the request wins over the cookie: when it is false the inquiry
            // is stored as anonymous even if a member id cookie is present.
            if (!isLogged)
            {
                memberId = "匿名";
            }
            ProInquiry proInquiry = new ProInquiry();

            if (inquiryFilterWords.Length > 0)
            {
                // Filter words are separated by "|", and each one is replaced in the content by
                // the masking marker; with words "a|b" and content "abc" the result is
                // "**不雅语****不雅语**c". Only the content is filtered; the title is stored as sent.
                if (inquiryFilterWords.Contains("|"))
                {
                    for (int nCounter = 0; nCounter < inquiryFilterWords.Split('|').Length; nCounter++)
                    {
                        proContent = proContent.Replace(inquiryFilterWords.Split('|')[nCounter], "**不雅语**");
                    }
                }
                else
                {
                    proContent = proContent.Replace(inquiryFilterWords, "**不雅语**");
                }
            }

            proInquiry.Content = proContent;
            proInquiry.Email = email;
            proInquiry.Ip = Util.GetUserIP();
            proInquiry.IsChecked = false;
            proInquiry.IsReplied = false;
            proInquiry.IsShielded = false;
            proInquiry.Languages = MisaZoCookie.ReadMemberLanguage();
            proInquiry.MemberId = memberId;
            proInquiry.ProId = prodId;
            proInquiry.Title = proTitle;
            // Reply fields start empty, and the reply time is set to now.
            proInquiry.ReplierName = "";
            proInquiry.ReplyingContent = "";
            proInquiry.ReplyingTime = DateTime.Now;

            //执行方法
            int result = MisaZo.Logic.Shop.AddProInquiry(proInquiry);

            if (result > 0)
            {
                Response.Write("1");
            }
            else
            {
                Response.Write("-1");
            }
        }
    }
}
