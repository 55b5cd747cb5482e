/*
 * Builds HTML fragments and Activity objects for storefront gift and promotion display from data
 * sets returned by Shop. GetActivity reads the first available activity for a logged-in member and
 * stores in application state, under the key isactivity, whether the current time lies within that
 * activity's start and end times. GetGiftList reads the same flag and renders gift products only
 * when it is true, so GetActivity has to run earlier for gifts to appear. GetUIActivity lists
 * activities as links, and GetUIActivityContent loads one activity chosen by the AcId page
 * parameter. The query language comes from the member's cookie.
 */
using System;
using System.Data;
using System.Web;

using MisaZo.Entity;
using MisaZo.Common;
using MisaZo.Pay;

using System.Text;
using MisaZo.Config;


using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Logic;

namespace MisaZo.Web.Html
{
    public partial class HtmlGift
    {
        /// <summary>
        /// 返回网站参数
        /// </summary>
        public static MisaZo.Entity.Config GetSiteInfo
        {
            // Each read builds a fresh default Config and replaces it with the cached "Config"
            // entry when one exists, so callers never get null even when the cache is empty.
            get
            {
                MisaZo.Entity.Config c = new MisaZo.Entity.Config();
                object objSiteInfo = Config.Global.GetCachedData("Config", "");
                if (objSiteInfo != null)
                {
                    c = (MisaZo.Entity.Config)objSiteInfo;
                }
                return c;
            }
        }

        /// <summary>
        /// 当前存在赠品活动时返回赠品列表
        /// </summary>
        public static string GetGiftList()
        {
            StringBuilder sb = new StringBuilder();
            // A missing flag means no GetActivity call has stored one in this application yet, so
            // nothing is rendered.
            if (HttpContext.Current.Application["isactivity"] == null)
            {
                return string.Empty;
            }

            // The flag lives in Application state, which every request and user shares, so
            // whichever GetActivity call wrote it last decides what is rendered here.
            if (Util.ChangeStrToBool(HttpContext.Current.Application["isactivity"].ToString()))
            {
                Product p = new Product();
                p.ColumnList = "*";
                p.PageIndex = 0;
                p.Languages = MisaZoCookie.ReadMemberLanguage();
                // Gift products are queried in the member's cookie language, and the using block
                // below disposes of the result set.
                DataSet gp = Shop.GetGiftedProduct(p);

                using (gp)
                {
                    if (Util.CheckDataSet(gp))
                    {
                        sb = new StringBuilder();

                        // Each gift row becomes its own ul holding a picture, a shortened name and
                        // a checkbox named gift whose value is the row's AutoId, so a posted form
                        // returns the chosen gift ids under that one name.
                        for (int i = 0; i < gp.Tables[0].Rows.Count; i++)
                        {
                            DataRow dr = gp.Tables[0].Rows[i];

                            sb.Append("<ul>");

                            sb.Append("<li class=\"pic\"><img src='");
                            sb.Append(dr["SmallPicPath"].ToString());
                            sb.Append("' alt=''/></li>\r\n");

                            sb.Append("<li>");
                            // GetSiteInfo is read again for every row, and each read goes through
                            // the cache lookup.
                            sb.Append(Util.CutString(dr["ProName"].ToString(), GetSiteInfo.ProNameLength));
                            sb.Append("</li>\r\n");

                            sb.Append("<li>");
                            sb.Append("<input type=\"checkbox\" id=\"gift_");
                            sb.Append(dr["autoid"].ToString());
                            sb.Append("\" value=\"");
                            sb.Append(dr["AutoId"].ToString());
                            sb.Append("\"");
                            sb.Append(" name=\"gift\"");
                            sb.Append(" />");

                            sb.Append("市场价" + dr["MarketPrice"].ToString());

                            sb.Append("</li>\r\n");

                            sb.Append("</ul>\r\n");
                        }
                    }
                }
            }

            // When the flag is false or no rows come back, the untouched builder yields an empty
            // string.
            return sb.ToString();
        }

        #region 前台促销

        /// <summary>
        /// 取得首页促销信息
        /// </summary>
        public static string GetUIActivity()
        {
            String str = "";

            String Languages = MisaZoCookie.ReadMemberLanguage();

            #region  打*星活动显示在首页
            Activity a = new Activity();
            a.Languages = Languages;
            a.PageIndex = 0;
            a.ColumnList = "*";
            using (DataSet ds = Shop.GetActivity(a))
            {
                if (Util.CheckDataSet(ds))
                {
                    int count = 0;
                    // At most five activities are shown. With 8 rows, count is 5: the loop writes
                    // rows 0 to 3 and the line after it writes row 4. With 1 row, the loop is
                    // skipped and only row 0 is written.
                    if (ds.Tables[0].Rows.Count > 5)
                    {
                        count = 5;
                    }
                    else
                    {
                        count = ds.Tables[0].Rows.Count;
                    }
                    for (int i = 0; i < count - 1; i++)
                    {
                        // Each title passes through Util.CutString with length 20, and each link
                        // opens ActivityInfo.aspx in a new window with the row's AutoId as AcId.
                        str += "<a href=\"ActivityInfo.aspx?AcId=" + ds.Tables[0].Rows[i]["AutoId"].ToString() + "\" target=\"_blank\">" + Util.CutString(ds.Tables[0].Rows[i]["Title"].ToString(), 20) + "</a><br />";
                    }

                    str += "<a href=\"ActivityInfo.aspx?AcId=" + ds.Tables[0].Rows[count - 1]["AutoId"].ToString() + "\" target=\"_blank\">" + Util.CutString(ds.Tables[0].Rows[count - 1]["Title"].ToString(), 20) + "</a><br />";
                }
                return str;
            }

            #endregion
        }

        /// <summary>
        /// 取得具体某活动和促销信息
        /// </summary>
        public static Activity GetUIActivityContent()
        {
            Activity a = new Activity();

            // When AcId comes back as -100, the lookup is skipped and the returned Activity keeps
            // its default values.
            int AcId = Util.GetPageParamsAndToInt("AcId");

            if (AcId != -100)
            {
                DataSet ds = Shop.GetActivity(AcId);

                if (Util.CheckDataSet(ds))
                {
                    // Only the first row is used, and DateTime.Parse throws if the StartTime or
                    // EndTime text cannot be parsed.
                    DataRow dr = ds.Tables[0].Rows[0];
                    a.Title = dr["Title"].ToString();
                    a.StartTime = DateTime.Parse(dr["StartTime"].ToString());
                    a.Remarks = dr["Remarks"].ToString();
                    a.EndTime = DateTime.Parse(dr["EndTime"].ToString());
                    a.Content = dr["Content"].ToString();
                    a.AutoId = Int32.Parse(dr["AutoId"].ToString());
                }
            }

            return a;
        }

        /// <summary>
        /// 取得见可用活动列表，订单生成是，根据该类，计算出会员能享受的优惠价格，还有产生赠品。
        /// </summary>
        public static Activity GetActivity()
        {
            Activity a = new Activity();
            // For guests the query is skipped and the application-wide gift flag is set to false.
            if (Util.IsMemberLogged())
            {
                String Languages = MisaZoCookie.ReadMemberLanguage();

                #region 活动
                Activity act = new Activity();
                act.Languages = Languages;//语言
                using (DataSet ds = Shop.GetAvailableActivity(act))
                {
                    a = new Activity();

                    if (Util.CheckDataSet(ds))
                    {
                        // Only the first available activity is taken. Its time bounds go through
                        // Util.ConvertToDateTime rather than DateTime.Parse.
                        DataRow dr = ds.Tables[0].Rows[0];
                        a.Title = dr["Title"].ToString();
                        a.Content = dr["Content"].ToString();
                        a.BottomConsumeCost = Util.ChangeStrToDecimal(dr["BottomConsumeCost"].ToString());
                        a.StartTime = Util.ConvertToDateTime(dr["StartTime"].ToString());
                        a.EndTime = Util.ConvertToDateTime(dr["EndTime"].ToString());
                        DateTime st = Util.ConvertToDateTime(dr["StartTime"].ToString());
                        DateTime et = Util.ConvertToDateTime(dr["EndTime"].ToString());

                        // The window includes both ends. With StartTime 09:00, EndTime 18:00 and
                        // the current time 18:00, both comparisons pass and the flag becomes true;
                        // at 18:01 it becomes false.
                        if (st.CompareTo(DateTime.Now) <= 0 && et.CompareTo(DateTime.Now) >= 0)
                        {
                            HttpContext.Current.Application["isactivity"] = true;
                        }
                        else
                        {
                            HttpContext.Current.Application["isactivity"] = false;
                        }
                    }
                    else
                    {
                        // When there is no available activity, the flag is also cleared and the
                        // returned Activity stays empty.
                        HttpContext.Current.Application["isactivity"] = false;
                    }
                }
                #endregion
            }
            else
            {
                HttpContext.Current.Application["isactivity"] = false;
            }
            // The returned Activity carries title, content, BottomConsumeCost and time bounds for
            // order pricing; the flag is the only shared state this method writes.
            return a;
        }
        #endregion
    }
}
