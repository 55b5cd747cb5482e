/*
 * Saves a member's message from a request. AddMessage first checks in the site configuration that
 * the message feature is switched on, then masks the configured filter words in the content and
 * enforces a minimum length on the masked text. It then stores the message for the member read
 * from the cookie and writes a plain result text to the response.
 */
using System;
using System.Data;
using System.Linq;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.Html;
using MisaZo.Common;
using System.Web;

namespace MisaZo.Web
{
    //添加会员留言的页面
    public class AddMemberMessage : System.Web.UI.Page
    {
        /// <summary>
        /// 添加会员留言
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            // Runs only on the first request, not on postbacks.
            if (!IsPostBack)
            {
                AddMessage();

            }
        }

        /// <summary>
        /// 执行添加会员留言
        /// </summary>
        public static void AddMessage()
        {
            ConfigController configcontrollerInfo = new ConfigController();
            // PageSize 1 and PageIndex 1 ask for just the first configuration row, which the
            // checks below read.
            configcontrollerInfo.PageSize = 1;
            configcontrollerInfo.PageIndex = 1;
            configcontrollerInfo.ColumnList = "*";

            using (DataSet ds = Shop.GetConfigcontroller(configcontrollerInfo))
            {
                // A missing configuration row and a false MessageLeavingOpen both end with the
                // same closed-feature message, and nothing is saved.
                if (!Common.Util.CheckDataSet(ds))
                {
                    HttpContext.Current.Response.Write("对不起!本功能系统未开启!");
                    return;
                }
                if (!Common.Util.ChangeStrToBool(ds.Tables[0].Rows[0]["MessageLeavingOpen"].ToString()))
                {
                    HttpContext.Current.Response.Write("对不起!本功能系统未开启!");
                    return;
                }
            }

            //判断字符长度
            int messageChardNum = HtmlContent.GetSiteInfo.MessageBottomCharNum;
            Message message = new Message();
            string title = HttpContext.Current.Request["Title"].ToString();
            string content = HttpContext.Current.Request["Content"].ToString();

            //获取过滤
            string messageFilteringWords =HtmlContent.GetSiteInfo.MessageFilteringWords;

            // The filter setting is a '|'-separated word list; every occurrence of each word is
            // replaced by "**不雅语**", and an empty setting skips filtering.
            if (messageFilteringWords.Length > 0 && messageFilteringWords.Contains("|"))
            {
                for (int i = 0; i < messageFilteringWords.Split('|').Length; i++)
                {
                    content = content.Replace(messageFilteringWords.Split('|')[i], "**不雅语**");
                }
            }

            else if (messageFilteringWords.Length > 0 && !messageFilteringWords.Contains("|"))
            {
                content = content.Replace(messageFilteringWords, "**不雅语**");
            }

            // The length check runs on the masked text, so masking changes the result: with a
            // minimum of 10, content equal to one filtered word becomes "**不雅语**" (7 characters)
            // and is rejected.
            if (content.Length < messageChardNum)
            {
                HttpContext.Current.Response.Write("对不起!您输入的留言内容不得少于系统设置的字符数!");
            }

            else
            {
                // TypeId is read only after the length check passes and is stored as given.
                string typeId = HttpContext.Current.Request["TypeId"].ToString();
                message.Title = title;
                message.Content = content;
                message.Ip = Util.GetUserIP();
                message.IsChecked = true;
                message.IsReplyed = false;
                message.IsShielded = false;
                message.IsAnonymous = false;
                message.IsSubject = false;
                message.Type = typeId;
                message.MemberId = MisaZoCookie.ReadMemberId();

                // Shop.AddMessage returning more than zero counts as success; zero or less writes
                // the failure text.
                if (Shop.AddMessage(message) > 0)
                {
                    HttpContext.Current.Response.Write("您已成功留言!");

                }
                else
                {
                    HttpContext.Current.Response.Write("留言失败!");

                }
            }
        }
    }
}
