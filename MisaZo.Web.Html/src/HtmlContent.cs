/*
 * Builds HTML fragments and small entity objects for the storefront's pages, such as ads, product
 * side images, news and article lists, help menus, navigation links, order details, votes,
 * comments, file lists and the member greeting. Most methods follow one pattern: build a filter
 * entity, call a Shop query, check the DataSet with Util.CheckDataSet, then turn the rows into
 * markup or copy the first row into an entity. Many list methods reuse the per-thread builder and
 * dr fields, so each one starts by assigning a new StringBuilder. Paged lists share PageSize and
 * read their page index from request parameters. Row counts come from a second query whose column
 * list is count(*).
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Data;
using MisaZo.Config;
using MisaZo.Common;
using MisaZo.Pay;
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Web.Html
{
    public partial class HtmlContent : System.Web.UI.Page
    {
        /// <summary>
        /// Each thread has its own builder, so methods running on different threads never append to
        /// the same buffer. A method that uses it must assign a new StringBuilder first, or it
        /// would keep text left by the last method run on that thread.
        /// </summary>
        [ThreadStatic]
        static StringBuilder builder;
        /// <summary>
        /// Per-thread row holder that several methods assign while looping. Other methods declare a
        /// local dr that hides this field.
        /// </summary>
        [ThreadStatic]
        static DataRow dr;
        /// <summary>
        /// Number of rows per page in every paged query here (news, articles, comments, help types,
        /// promotions, files).
        /// </summary>
        static int PageSize = 16;     
        #region 首页新闻
        /// <summary>
        /// Returns an empty string for any call.
        /// </summary>
        public static string IndexNews()
        {
            return "";
        }
        #endregion

        #region 站点配置信息
        /// <summary>
        /// 公司配置资料
        /// </summary>
        public static MisaZo.Entity.Config GetSiteInfo
        {
            // Reads the site configuration again on each access, so a caller using several
            // properties in one expression makes one cache lookup per property.
            get
            {
                MisaZo.Entity.Config cfg = new MisaZo.Entity.Config();

                // When the "Config" entry is not cached, the new empty Config created above is
                // returned, so callers get default property values rather than null.
                object cfgObject = Global.GetCachedData("Config", "");
                if (cfgObject != null)
                {
                    cfg = (MisaZo.Entity.Config)cfgObject;
                }
                return cfg;
            }
        }
        #endregion

        #region 广告
        /// <summary>
        /// Turns a page placeholder into ad markup. The match ignores case. The three known
        /// placeholders map to categories "1", "2" and "3", and any other tag maps to "-1". For
        /// example "$MisaZo_MiddleColumn$" becomes category "2".
        /// </summary>
        public static string GetAdvertisementShowInfo(string tagName)
        {
            string _tagName = "-1";
            switch (tagName.ToLower())
            {
                case "$misazo_uppercolumn$":
                   _tagName="1";
                    break;
                case "$misazo_middlecolumn$":
                    _tagName = "2";
                    break;
                case "$misazo_rightcolumn$":
                    _tagName = "3";
                    break;
                default:
                    break;
            }
            // The ad is always rendered, even for category "-1". If the query finds nothing, an
            // empty Advertisement goes to the renderer.
            Advertisement adv = GetTopAdvertisementByCatName(_tagName);
            return GenHtmlContentByType(adv);
        }

        /// <summary>
        /// Chooses the markup by adv.Type. 0 gives a text link, 1 an image link, 2 the stored HTML
        /// as it is, and 3 an embedded movie inside a clickable button. Any other Type gives an
        /// empty string, because no branch appends anything.
        /// </summary>
        public static string GenHtmlContentByType(Advertisement adv)
        {

            StringBuilder advInfo = new StringBuilder();
            //文字
            if (adv.Type == 0)
            {
                // Text ad: the alt words become the link title, the link opens in a new window,
                // and LinkText is the visible text.
                advInfo.Append("<a ");
                advInfo.Append(" title='"+adv.AltWords+"'");
                advInfo.Append(" target=\"_blank\" href=\"" + adv.Link + "\" >");
                advInfo.Append(adv.LinkText);
                advInfo.Append("</a>");
            }
            //图片
            if (adv.Type == 1)
            {
                advInfo.Append("<a ");
                advInfo.Append(" title='" + adv.AltWords + "'");
                advInfo.Append(" target=\"_blank\" href=\"" + adv.Link + "\" >");

                advInfo.Append("<img ");
                advInfo.Append("alt='" + adv.AltWords + "'");
                advInfo.Append(" style=\"border:0px\"");
                advInfo.Append("width='"+adv.Width+"'");
                advInfo.Append("height='" + adv.Height + "'");
                // An app-relative path such as "~/upload/a.jpg" becomes the site-root path
                // "/upload/a.jpg", which the browser can resolve.
                advInfo.Append(" src=\"" + adv.PicPath.Replace("~/", "/") + "\" />");
                advInfo.Append("</a>");
            }
            //HTML 
            if (adv.Type == 2)
            {
                // HTML ads are stored as finished markup and appended unchanged.
                advInfo.Append(adv.Content);
            }
            //Flash
            if(adv.Type==3)
            {
                // The button wraps the movie object and opens adv.Link in a new window when
                // clicked. Width and height go into the button style and into both the object and
                // the embed element.
                advInfo.Append("<button style=\"width:"+adv.Width+";height:"+adv.Height+";");
                advInfo.Append("background:transparent;border:0;padding:0;cursor:hand\" onclick=\"window.open('");
                advInfo.Append(adv.Link);
                advInfo.Append("','_blank','')\">\r\n");
                advInfo.Append("<object classid=\"clsid:D27CDB6E-AE6D-11cf-96B8-444553540000\" codebase=\"http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=7,0,19,0\" ");
                advInfo.Append(" width=\"" + adv.Width + "\"");
                advInfo.Append(" height=\"" + adv.Height + "\">\r\n");
                advInfo.Append("<param name=\"movie\" value='"+adv.FlashUrl+"'>\r\n");
                advInfo.Append("<param name=\"quality\" value=\"high\">\r\n");
                advInfo.Append("<param name=\"menu\" value=\"false\">\r\n");
                advInfo.Append("<param name=\"wmode\" value=\"transparent\">\r\n");
                advInfo.Append("<embed src='" + adv.FlashUrl + " ' ");
                advInfo.Append(" width=\"" + adv.Width + "\" ");
                advInfo.Append(" height=\"" + adv.Height + "\" quality=\"high\" pluginspage=\" http://www.macromedia.com/go/getflashplayer\" type=\"application/x-shockwave-flash\" menu=\"false\" wmode=\"transparent\"></embed>\r\n");
                advInfo.Append("</object>\r\n");
                advInfo.Append("</button>\r\n");
            }
            // Returns whatever the branches above appended.
            return advInfo.ToString();
        }

        /// <summary>
        /// Loads the top ad for a category and copies the columns of the first row into a new
        /// Advertisement. When the DataSet check fails, the object keeps its default values.
        /// </summary>
        public static Advertisement GetTopAdvertisementByCatName(string catName)
        {
            Advertisement adv = new Advertisement();

            // The using block disposes the DataSet after the fields have been copied out.
            using (DataSet ds = Shop.GetTopAdvertisementByCatName(catName))
            {
                if (Util.CheckDataSet(ds))
                {
                    DataRow dr = ds.Tables[0].Rows[0];

                    // The column "alterwords" fills AltWords. The numeric and boolean columns go
                    // through the Util converters, not direct casts.
                    adv.AltWords = dr["alterwords"].ToString();
                    adv.AutoId = Util.ChangeStrToInt(dr["autoid"].ToString());
                    adv.Content = dr["content"].ToString();
                    adv.FontSize = dr["fontsize"].ToString();
                    adv.Height = dr["height"].ToString();
                    adv.IsOpen = Util.ChangeStrToBool(dr["isopen"].ToString());
                    adv.Link = dr["link"].ToString();
                    adv.LinkText = dr["linktext"].ToString();
                    adv.PicPath = dr["picpath"].ToString();
                    adv.ShowMethodId = Util.ChangeStrToInt(dr["showmethodid"].ToString());
                    adv.Type = Util.ChangeStrToInt(dr["type"].ToString());
                    adv.Width = dr["width"].ToString();
                    adv.FlashUrl = dr["flashurl"].ToString();
                }
            }
            return adv;
        }
        #endregion
      
        #region 侧边产品图片
        /// <summary>
        /// Builds the product's small-image gallery. Each thumbnail links to its large image in a
        /// new window. The product id comes from the "proid" request parameter.
        /// </summary>
        public static string GetSideView()
        {
            SideView view = new SideView();
            // The parameter is read and stored on the SideView filter before it is checked.
            int proId = Util.GetPageParamsAndToInt("proid");
            view.ProId = proId;
            // When the parameter reads as -100, an error text is returned in place of markup and
            // no query runs.
            if (proId == -100)
            {
                return "页面参数错误！";
            }

            // A fresh per-thread buffer, so text from earlier calls on this thread is not
            // returned.
            builder = new StringBuilder();
            using (DataSet ds = Shop.GetSideViewByProId(view))
            {
                if (Util.CheckDataSet(ds))
                {
                    // This local dr hides the thread-static field, so the loop does not change the
                    // shared row.
                    DataRow dr = null;
                    builder.Append("<ul style='display:block'>\r\n");
                    for (int i = 0; i < ds.Tables[0].Rows.Count;i++ )
                    {
                        dr = ds.Tables[0].Rows[i];

                        builder.Append("<li style=\"float:left\">\r\n");
                       
                        builder.Append("<a ");
                        builder.Append(" target=\"_blank\" href=\"" + dr["largeviewpath"].ToString() + "\" >");
                       
                        builder.Append("\r\n<img " +
                                       " title='点击看大图' style='border:1px solid #f5f5f5; padding:2px;margin:2px;' src=\"" + dr["smallviewpath"].ToString() + "\"");
                        builder.Append(" />");
                       
                        builder.Append("</a>\r\n");
                        builder.Append("</li>\r\n");


                        // Closes the row and starts a new one after index 4, 8, 12 and so on.
                        // Tracing 10 images: indices 0 to 4 (five images) fill the first row, 5 to
                        // 8 the second, and 9 the third, which the final </ul> closes.
                        if ((i%4 == 0) && (i != 0))
                        {
                            builder.Append("</ul>\r\n<ul style='clear:both'></ul>\r\n");
                            builder.Append("<ul style='display:block'>\r\n");
                        }
                      
                    }
                    builder.Append("</ul>");

                   

                }
                else
                {
                    // With no rows, a plain message (no images) is returned in place of the list.
                    builder.Append("对不起，暂无图片！");
                }
            }
            return builder.ToString();
        }  
        #endregion

        #region 创建页面底部信息
        public static string CreateBottomInfo()
        {
            StringBuilder buff = new StringBuilder();
            // The filing code from configuration is placed after the fixed filing text.
            buff.Append("<div style='text-align:center;line-height:0.75em; margin-top:10px;margin-bottom:15px;padding-bottom:20px'>\r\n" +
                " Powered By MisaZo! V2.0.0 &nbsp;&nbsp;&nbsp;" + GetSiteInfo.companyName + "(" + GetSiteInfo.SiteDomain + ")&nbsp;&nbsp;" + GetSiteInfo.ClientCopyRight +
                "<br/><br/>\r\n<<中华人民共和国电信与信息服务业务>> 信息产业部 备案号&nbsp;" + GetSiteInfo.SitePollCode + "\r\n"
                );
            // The fragment ends with a closing body tag, so it has to be written last in the page.
            buff.Append("<br/><br/>地址：  " + GetSiteInfo.Address + "&nbsp;&nbsp;邮编：" + GetSiteInfo.Postcode + "</div>\r\n</body>\r\n ");
            return buff.ToString();
        }
        #endregion
     
        #region 首页特价区产品分类
        /// <summary>
        /// Picks random categories and shows one random product from each. The first list gets
        /// class "pro" and later ones "padt9 pro". Each product shows an image link, a title cut to
        /// 16 and a description cut to 20.
        /// </summary>
        public static string GetThreePicText()
        {
            // This DataSet and set2 are not wrapped in using blocks, unlike most queries in this
            // class.
            DataSet ds = Shop.GetRandCategory();
            string str = "";
            if (Util.CheckDataSet(ds))
            {
                DataTable table = ds.Tables[0];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // A category whose AutoId cannot be parsed makes int.Parse throw. A category
                    // with no product is skipped with no markup.
                    DataSet set2 = Shop.GetRandProduct(int.Parse(table.Rows[i]["AutoId"].ToString()));
                    if (Util.CheckDataSet(set2))
                    {
                        DataRow dataRow = set2.Tables[0].Rows[0];
                        // The separator and the list class depend on the category index i, not on
                        // how many lists have been written. If category 0 has no product, the
                        // first list written still begins with the clr div and gets the "padt9
                        // pro" class.
                        if (i > 0)
                        {
                            str = str + "<div class=\"clr\"></div>";
                        }
                        if (i == 0)
                        {
                            str = str + "<ul class=\"pro\">";
                        }
                        else if (i == 1)
                        {
                            str = str + "<ul class=\"padt9 pro\">";
                        }
                        else
                        {
                            str = str + "<ul class=\"padt9 pro\">";
                        }

                        str = str + "<li class=\"img\">";
                        // Both the image and the title link to prodetail.aspx with the product's
                        // AutoId. The img src value is written without quotes.
                        str = str + "<a target=\"_blank\" href=\"prodetail.aspx?proId=" + dataRow["AutoId"].ToString() + "\">" +
                         "\r\n<img src=" + dataRow["smallpicpath"].ToString() + " border=\"0\">\r\n</a></li>\r\n";
                    
                         // Util.CutString limits the visible title. The full title does not appear
                         // anywhere in this fragment.
                         str = str + "<li><a target=\"_blank\"  href=\"prodetail.aspx?proId=" + dataRow["AutoId"].ToString() + "\">" + "\r\n<span class=\"title3\">" +
                             Util.CutString(dataRow["ProName"].ToString(), 16) + "</span></a><br />";
                         str = str + Util.CutString(dataRow["Description"].ToString(), 20) + "\r\n</li>";
                         str += " </ul>";
                    }
                }
            }
            return str;
        }  
        #endregion 

        #region 订单
        /// <summary>
        /// Reads the "orderno" request parameter. When it is blank after trimming, no lookup runs
        /// and the method returns null.
        /// </summary>
        public static OrderInfo GetOrderInfoByParam()
        {
           OrderInfo order  =null;
           string orderNo   = Util.GetPageParams("orderno");
           // Callers must handle a null order, both for a blank parameter and for whatever
           // HtmlCart.GetOrderInfo returns.
           if(orderNo.Trim().Length!=0)
           {
               order        =HtmlCart.GetOrderInfo(orderNo);              
           }
           return order;
        }

        /// <summary>
        /// 生成订单产品清单
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public static string GetOrderProList(string orderNo)
        {
            // Each product line of the order becomes four list items: name, unit price, quantity
            // and line total, with classes col1 to col4. All four sit in one shared ul. If the
            // order has no lines, the result is an empty string.
            builder = new StringBuilder();
            using (DataSet ds = Shop.GetOrderProList(orderNo))
            {
                if (Util.CheckDataSet(ds))
                {
                    DataRow dr = null;

                    builder.Append("<ul>\r\n");
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        builder.Append("<li class=\"col1\">\r\n");
                        builder.Append(dr["ProName"].ToString());
                        builder.Append("</li>\r\n<li class=\"col2\">\r\n");
                        builder.Append(dr["unitprice"].ToString());
                        builder.Append("</li>\r\n<li class=\"col3\">\r\n");
                        builder.Append(dr["itemnum"].ToString());
                        builder.Append("</li>\r\n<li class=\"col4\">\r\n");
                        builder.Append(dr["finalsum"].ToString());
                        builder.Append("</li>\r\n");
                    }
                    builder.Append("</ul>\r\n");
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 为订单选择的付款方式名称
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public static string GetOrderPayModeName(string orderNo)
        {
            // Stays empty when the order is not found, so callers get "" rather than null.
            string payModeName=string.Empty;
            // The order is loaded again here, not taken from GetOrderInfoByParam, so callers can
            // pass any order number.
            OrderInfo order = HtmlCart.GetOrderInfo(orderNo);
            if (order != null)
            {
                //如果是银联支付或者信用卡支付的时候显示银行卡
                if (order.IsPayByCard == true)
                {
                    payModeName = "银行卡支付";
                }
                else
                {
                    // For other payments, the name comes from the third-party pay mode whose
                    // AutoId matches the order's PayModeId.
                    ThirdPartPayMode payMode = new ThirdPartPayMode();
                    payMode.AutoId = order.PayModeId;
                    payModeName = Shop.GetThirdPartPayModeNameByAutoId(payMode);
                }
            }

            return payModeName;
        }

        #endregion
                
        #region 帮助
        /// <summary>
        /// Builds the side help menu. Help items are grouped by type, each type gets an h4 heading,
        /// and each item becomes a square-bulleted link to HelpInfo.aspx with its itemid.
        /// </summary>
        public static string GetHelpLeft()
        {
            // A fresh per-thread buffer. GetHelpBottom repeats the same steps with its own buffer
            // and different tags.
            builder = new StringBuilder();
            //左侧 帮助
            using (DataSet ds = Shop.GetAllHelpItems())
            {
                if (Util.CheckDataSet(ds))
                {
                    // One query returns every help item together with its typeid and typename.
                    // Grouping happens in memory below.
                    DataTable dt = ds.Tables[0];
                    //唯一的类型集合  (分类 、会员)
                    DataTable dtDistinct = SelectDistinct(dt, "typeid", "typename");
                    //菜单类型 的 样式和所含的 帮助项不一样 所以要循环 
                    int rows = dtDistinct.Rows.Count;
                    // For each distinct type, the inner loop scans all item rows, so the work is
                    // types times items. For example, 3 types and 20 items means 60 row checks.
                    for (int i = 0; i < rows; i++)
                    {
                        builder.Append( "<div class=\"item1\">\r\n");
                        builder.Append( "<h4>\r\n");
                        builder.Append(dtDistinct.Rows[i]["typename"].ToString());//显示  (分类 、 会员)
                        builder.Append( "</h4>\r\n");

                        // This local dr hides the thread-static field. The row is used only to
                        // read the type id.
                        DataRow dr = dtDistinct.Rows[i];
                        int curTypeId = Util.ChangeStrToInt(dr["typeid"].ToString());
                        int typeIdInItem;
                        // 找到每个类型下所有的帮助项 (分类 下有 帮助项 会员下有 帮助项)
                        for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                        {
                            // Type ids on both sides go through the same converter, so the
                            // equality check compares the same form of value.
                            typeIdInItem = Util.ChangeStrToInt(ds.Tables[0].Rows[j]["typeid"].ToString());
                            if (curTypeId == typeIdInItem)
                            {

                                // Each matching item gets its own ul, so a type with three items
                                // outputs three single-item lists under its heading.
                                builder.Append("<ul>\r\n");
                                builder.Append( "<li style=\"list-style-type:square;margin-left:30px;\" ><a href=\"HelpInfo.aspx?helpid=" + ds.Tables[0].Rows[j]["itemid"].ToString() + "\">");
                                builder.Append(ds.Tables[0].Rows[j]["title"].ToString());
                                builder.Append( "</a> </li>");
                                builder.Append("</ul>\r\n");


                            }
                        }
                        builder.Append(" </div>\r\n");
                    }

                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Same grouping as GetHelpLeft, for the page bottom. The only differences in output are h1
        /// headings and list items without inline bullet styles.
        /// </summary>
        public static string GetHelpBottom()
        {
            builder = new StringBuilder();
            using (DataSet ds = Shop.GetAllHelpItems())
            {
                if (Util.CheckDataSet(ds))
                {
                    DataTable dt = ds.Tables[0];
                    //唯一的类型集合  (分类 、会员)
                    DataTable dtDistinct = SelectDistinct(dt, "typeid", "typename");
                    //菜单类型 的 样式和所含的 帮助项不一样 所以要循环 
                    int rows = dtDistinct.Rows.Count;
                    for (int i = 0; i < rows; i++)
                    {
                        builder.Append( "<div class=\"item1\">\r\n");
                        // The heading level differs from the left menu (h1 here, h4 there), so the
                        // two cannot share one stylesheet rule for the heading.
                        builder.Append( "<h1>\r\n");
                        builder.Append(dtDistinct.Rows[i]["typename"].ToString());//显示  (分类 、 会员)
                        builder.Append( "</h1>\r\n");

                        DataRow dr = dtDistinct.Rows[i];
                        int curTypeId = Util.ChangeStrToInt(dr["typeid"].ToString());
                        int typeIdInItem;
                        // 找到每个类型下所有的帮助项 (分类 下有 帮助项 会员下有 帮助项)
                        for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                        {
                            typeIdInItem = Util.ChangeStrToInt(ds.Tables[0].Rows[j]["typeid"].ToString());
                            if (curTypeId == typeIdInItem)
                            {

                                builder.Append("<ul>\r\n");
                                builder.Append(" <li><a href=\"HelpInfo.aspx?helpid=" + ds.Tables[0].Rows[j]["itemid"].ToString() + "\">");
                                builder.Append(ds.Tables[0].Rows[j]["title"].ToString());
                                builder.Append("</a> </li>");
                                builder.Append("</ul>\r\n");


                            }
                        }
                        builder.Append(" </div>\r\n");
                    }

                }
            }
            return builder.ToString();
        }

        #endregion

        #region 在线客服

        /// <summary>
        /// Loads the online service template and puts the configured chat markup into its
        /// placeholder.
        /// </summary>
        public static string GetOnline()
        {
            MisaZo.Entity.Config cfg = GetSiteInfo;
               
            // The template path is site-rooted, and ProduceHtmlPage.ReadTemplate resolves it.
            string onlineService = ProduceHtmlPage.ReadTemplate("/Template/OnlineService.htm");
            // Replace swaps every copy of the placeholder. If the template does not contain it,
            // the template is returned unchanged.
            return onlineService.Replace("$misazo_onlineservice$", cfg.OnlineChat); 
                
        }
        #endregion

        #region 会员中心导航
        /// <summary>
        /// 会员中心 导航
        /// </summary>
        /// <returns></returns>
        public static string NavText()
        {
            // The member-centre menu is a fixed set of nine links to the user pages. It does not
            // depend on data or login state.
            string navTemplate = "<li><a href=\"UserInfo.aspx\"><span class=\"font14\">用户信息</span></a></li>";
            navTemplate += "<li><a href=\"UserOrderList.aspx\"><span class=\"font14\">我的订单</span></a></li>";
            navTemplate += "<li><a href=\"UserAddress.aspx\"><span class=\"font14\">收货地址</span></a></li>";
            navTemplate += "<li><a href=\"UserCollection.aspx\"><span class=\"font14\">我的收藏</span></a></li>";
            navTemplate += "<li><a  href=\"UserMessage.aspx\"><span class=\"font14\">我的留言</span></a></li>";

            navTemplate += "<li><a href=\"UserItemShortage.aspx\"><span class=\"font14\">缺货登记</span></a></li>";
            navTemplate += "<li><a href=\"UserPayRecord.aspx\"><span class=\"font14\">入款记录</span></a></li>";
            navTemplate += "<li><a href=\"UserProComment.aspx\"><span class=\"font14\">我的评论</span></a></li>";
            navTemplate += "<li><a href=\"UserCoupon.aspx\"><span class=\"font14\">我的优惠卷</span></a></li>";
        
                return navTemplate;
          
        }
        #endregion

        #region 创建首页联系信息
        /// <summary>
        /// Builds the contact list for the home page. The service hours are fixed text, and QQ, MSN
        /// and phone come from site configuration.
        /// </summary>
        public static string WriteIndexPageContactInfo()
        {
            StringBuilder buff = new StringBuilder();

            // The hours line is a fixed string, not read from configuration.
            buff.Append("<li>客服在线时间：9:00-18:00</li>");
           
            buff.Append("<li>QQ： "+GetSiteInfo.QQList+"</li>");
            buff.Append("<li>MSN： "+GetSiteInfo.MSNList+"</li>");
            buff.Append("<li>客服电话： "+GetSiteInfo.Tell+"</li>");

            return buff.ToString();
        }
        #endregion 

        #region 投票
        /// <summary>
        /// Plain static, not thread-static, so it is shared by all requests. It holds the theme
        /// title set by the most recent successful Vote call.
        /// </summary>
        protected static string _VoteThemeTitle;

        /// <summary>
        /// 投票主题的标题
        /// </summary>
        public static string VoteThemeTitle
        {
            // Returns whatever the last Vote call stored. Before any successful call it is null.
            get { return _VoteThemeTitle; }
        }

        /// <summary>
        /// Loads the open vote theme. The title is returned through themeContent and also stored in
        /// _VoteThemeTitle. Each row becomes a radio button named "vote" whose value and id suffix
        /// are the row's AutoId.
        /// </summary>
        public static string Vote(out string themeContent)
        {
            // If the query returns nothing, themeContent stays empty and an empty string is
            // returned, while VoteThemeTitle keeps its earlier value.
            themeContent = string.Empty;
            builder = new StringBuilder();
            string themeId = string.Empty;
            using (DataSet ds = Shop.GetVoteOpenTheme())
            {
                if (Util.CheckDataSet(ds))
                {
                    // The theme title and id are read from the first row, which means every row of
                    // this DataSet carries the theme columns as well as its own option.
                    _VoteThemeTitle = ds.Tables[0].Rows[0]["ThemeContent"].ToString();
                    themeContent= _VoteThemeTitle;
                    themeId = ds.Tables[0].Rows[0]["ThemeId"].ToString();

                    if (Util.CheckDataSet(ds))
                    {
                        // The loop writes to the shared thread-static dr, so after Vote runs that
                        // field holds the last option row.
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            dr = ds.Tables[0].Rows[i];
                            builder.Append("<li><input id=\"vote_"+dr["AutoId"].ToString()+"\" name=\"vote\""+
                                " type=\"radio\" value=\"" + dr["AutoId"] + "\" />" + dr["ItemContent"].ToString() + "</li> \r\n");
                        }
                    }
                }
            }

            return builder.ToString();

        } 
        #endregion 

        #region 获取新闻内容
        /// <summary>
        /// Fills a News object from the row whose id is the "NewsId" request parameter. If no row
        /// is found, an empty News is returned.
        /// </summary>
        public static News GetNewsInfo()
        {
            // The parameter goes to the query unchecked, unlike the -100 test in GetArticle and
            // GetNavType.
            int newsId = Util.GetPageParamsAndToInt("NewsId");
            News news = new News();
            // This DataSet is not disposed, and dr here is the shared thread-static field.
            DataSet ds = Shop.GetNews(newsId);
            if (Util.CheckDataSet(ds))
            {
                dr = ds.Tables[0].Rows[0];
                news.Title = dr["Title"].ToString();
                news.Content = dr["Content"].ToString();
                news.AddingTime = Util.ConvertToDateTime(dr["AddingTime"].ToString());
                news.Origin = dr["origin"].ToString();
                news.ViewNumber = Util.ChangeStrToInt(dr["viewnumber"].ToString());
                news.Publisher = dr["publisher"].ToString();
            }

            return news;
        }
        /// <summary>
        /// Renders one page of news rows and returns the total count through RecordCount. Each row
        /// shows the linked title (cut to the configured NewsTitleNum), the view count, the
        /// publisher and the date.
        /// </summary>
        public static string GetNews(out int RecordCount)
        {
            builder = new StringBuilder();

            News news = new News();
            // The page number comes from the "NewsId" parameter. Values of 0 or less, including
            // -100, fall back to page 1.
            news.PageIndex = Util.GetPageParamsAndToInt("NewsId") > 0 ? Util.GetPageParamsAndToInt("NewsId") : 1;
            news.PageSize = PageSize;
            // The column list is passed to Shop.GetNews in square-bracket form and includes IsTop,
            // which the sort below uses.
            news.ColumnList = "[AutoId],[Title],[Content],[ViewNumber],[AddingTime],[AlteringTime],[Publisher],[Origin],[IsTop]";
            DataSet ds = Shop.GetNews(news);
            
            if (Util.CheckDataSet(ds))
            {
                DataView dv1=ds.Tables[0].DefaultView;
                dv1.Sort=" [IsTop] desc";
                DataTable dt1=dv1.Table;
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    dr = ds.Tables[0].Rows[i];
                    builder.Append("<li onmouseover=\"this.className='liOver'\" onmouseout=\"this.className='line_solid'\"><div class=\"article_title1\"><a target='_blank' title='"+dr["Title"].ToString()+"' href=\"NewsInfo.aspx?NewsId=" + Util.ChangeStrToInt(dr["autoid"].ToString()) + "\">" + Util.CutString(dr["Title"].ToString(), GetSiteInfo.NewsTitleNum) + "</a></div>\r\n");
                    builder.Append("<div class=\"article_ViewNumber\" style=\"text-align:center\">" + dr["ViewNumber"].ToString() + "</div> \r\n");
                    builder.Append("<div class=\"article_author\" style=\"text-align:center\">" + dr["Publisher"].ToString() + "</div> \r\n");
                    builder.Append("<div class=\"article_add_time\" style=\"text-align:center\">" + Util.ConvertToDateTime(dr["AddingTime"].ToString()).ToString("yyyy年MM月dd日") + "</div> \r\n");
                    builder.Append("</li> \r\n");
                }
            }
            
            // hc is a new page instance, so its ViewState holds only what this method puts in it
            // during this call.
            HtmlContent hc = new HtmlContent();
            if (hc.ViewState["NewsCount"] == null)
            {
                // The same filter object is reused for the count. Selecting count(*) with page 1
                // and size 1 gives a single row whose first cell is the total, read as Rows[0][0].
                news.ColumnList = "count(*)";
                news.PageIndex = 1;
                news.PageSize = 1;
                using (ds = Shop.SearchNews(news))
                {
                    if (Util.CheckDataSet(ds))
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            hc.ViewState["NewsCount"] = ds.Tables[0].Rows[0][0];
                        }
                    }
                }
                
            }
            // The stored count goes through Util.ChangeStrToInt, so the value from the query can
            // be of any type whose text is a number.
            RecordCount = Util.ChangeStrToInt(hc.ViewState["NewsCount"].ToString());
            return builder.ToString();
        }

        /// <summary>
        /// Renders at most RecordCount titles from the current page of news. Each title is cut to
        /// 20 characters and links to NewsInfo.aspx.
        /// </summary>
        public static string GetNewsByNum(int RecordCount)
        {
            builder = new StringBuilder();
            News news = new News();
            news.PageIndex = Util.GetPageParamsAndToInt("NewsId") > 0 ? Util.GetPageParamsAndToInt("NewsId") : 1;
            news.PageSize = PageSize;
            news.ColumnList = "[AutoId],[Title],[Content],[ViewNumber],[AddingTime],[AlteringTime],[Publisher],[Origin],[IsTop]";
            DataSet ds = Shop.GetNews(news);
            if (Util.CheckDataSet(ds))
            {
                DataView dv1 = ds.Tables[0].DefaultView;
                dv1.Sort = " [IsTop] desc";
                DataTable dt = dv1.Table;
                int rownum = 0;
                // Caps the loop at the smaller of the page's row count and RecordCount. With 16
                // rows, RecordCount 5 gives 5 items and RecordCount 20 gives 16. RecordCount 0 or
                // less gives none.
                if (dt.Rows.Count > RecordCount)
                {
                    rownum = RecordCount;
                }
                else
                {
                    rownum = dt.Rows.Count;
                }
                for (int i = 0; i < rownum; i++)
                {
                    dr = dt.Rows[i];
                    // The inner element is an li with class article_title1. The wrapping li is
                    // closed on the next line.
                    builder.Append("<li onmouseover=\"this.className='liOver'\" onmouseout=\"this.className='line_solid'\"><li class=\"article_title1\"><a target='_blank' title='" + dr["Title"].ToString() + "' href=\"NewsInfo.aspx?NewsId=" + Util.ChangeStrToInt(dr["autoid"].ToString()) + "\">" + Util.CutString(dr["Title"].ToString(), 20) + "</a></li>\r\n");
                    builder.Append("</li> \r\n");
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Home page news: one query limited to 6 rows, with no page index set, rendered as title
        /// links cut to NewsTitleNum.
        /// </summary>
        public static string GetIndexNews()
        {
            builder = new StringBuilder();
            News news = new News();
            // Six here is separate from the class PageSize of 16.
            news.PageSize = 6;
            news.ColumnList = "[AutoId],[Title],[Content],[ViewNumber],[AddingTime],[AlteringTime],[Publisher],[Origin]";
            DataSet ds = Shop.GetNews(news);
            if (Util.CheckDataSet(ds))
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    dr = ds.Tables[0].Rows[i];
                    builder.Append("<li><a title='" + dr["Title"].ToString() + "' target='_blank' href=\"NewsInfo.aspx?NewsId=" + dr["AutoId"].ToString() + "\">" +
                                   Util.CutString(dr["Title"].ToString(), GetSiteInfo.NewsTitleNum) +"</a></li> \r\n");
                }
            }
            return builder.ToString();
        } 
        #endregion 

        #region 获取文章列表
        /// <summary>
        /// Renders one page of articles of the given type as title and date rows, and returns the
        /// type's total through recordCount. recordCount starts at 0 so every path leaves it set.
        /// </summary>
        public static string GetArticleListByTypeName(string typeName, out int recordCount)
        {
            recordCount = 0;
            builder = new StringBuilder();
            Article article = new Article();
            // Like the news lists, the page number is read from the "NewsId" parameter, with page
            // 1 when it is missing or not positive.
            article.PageIndex = Util.GetPageParamsAndToInt("NewsId") > 0 ? Util.GetPageParamsAndToInt("NewsId") : 1;
            article.PageSize = PageSize;
            article.TypeName = typeName;
            article.ColumnList = " [AutoId],[Title],[AddingTime]";
            using (DataSet ds = Shop.SearchArticleListByTypeName(article))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        builder.Append("<ul> \r\n");

                        // Articles of the 医药宝典 type link to DrugBibleInfo.aspx. Every other type
                        // links to BiddingAreaInfo.aspx.
                        if (article.TypeName.Trim().Equals("医药宝典"))
                        {
                            builder.Append("<li class=\"col1\"><a target='_blank' title='" + dr["Title"].ToString() + "' href=\"DrugBibleInfo.aspx?NewsId=" +
                               Util.ChangeStrToInt(dr["autoid"].ToString()) + "\">" + Util.CutString(dr["Title"].ToString(), GetSiteInfo.NewsTitleNum)
                               + "</a></li> \r\n");
                        }
                        else
                        {
                            builder.Append("<li class=\"col1\"><a target='_blank' title='" + dr["Title"].ToString() + "' href=\"BiddingAreaInfo.aspx?NewsId=" +
                                Util.ChangeStrToInt(dr["autoid"].ToString()) + "\">" + Util.CutString(dr["Title"].ToString(), GetSiteInfo.NewsTitleNum)
                                + "</a></li> \r\n");
                        }
                        builder.Append("<li class=\"col2\">" + Util.ConvertToDateTime(dr["AddingTime"].ToString()).ToString("yyyy年MM月dd日") + "</li> \r\n");
                        builder.Append("</ul> \r\n");
                    }
                }
            }

            // A new page instance, so both ViewState keys below start empty within this call.
            HtmlContent hc = new HtmlContent();
           
            // The total count is stored under "Count" for the 医药宝典 type and under "CountBidding"
            // for other types. Both use the same count(*) query on a fresh Article filter.
            if (article.TypeName.Trim().Equals("医药宝典"))
            {
                if (hc.ViewState["Count"] == null)
                {
                    article = new Article();
                    article.ColumnList = "count(*)";
                    article.PageIndex = 1;
                    article.PageSize = 1;
                    article.TypeName = typeName;
                    using (DataSet ds = Shop.SearchArticleListByTypeName(article))
                    {
                        if (Util.CheckDataSet(ds))
                        {
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                hc.ViewState["Count"] = ds.Tables[0].Rows[0][0];
                            }
                        }
                    }
                }
                // For the 医药宝典 type this sets recordCount. The "CountBidding" check below finds
                // nothing on this instance, so the value stands.
                if (hc.ViewState["Count"] != null)
                {
                    recordCount = Util.ChangeStrToInt(hc.ViewState["Count"].ToString());
                }
            }
            else
            {
                // A new Article is built so the count query carries no paging or columns from the
                // list query.
                article = new Article();
                article.ColumnList = "count(*)";
                article.PageIndex = 1;
                article.PageSize = 1;
                article.TypeName = typeName;
                using (DataSet ds = Shop.SearchArticleListByTypeName(article))
                {
                    if (Util.CheckDataSet(ds))
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            hc.ViewState["CountBidding"] = ds.Tables[0].Rows[0][0];
                        }
                    }
                }

            }
            // Only the non-医药宝典 branch writes this key on this instance, so this assignment
            // affects that branch alone.
            if (hc.ViewState["CountBidding"] != null)
            {
                recordCount = Util.ChangeStrToInt(hc.ViewState["CountBidding"].ToString());
            }


            return builder.ToString();
        }
        #endregion 

        #region 配送范围列表
        /// <summary>
        /// Builds a select element with id ddlArea, listing every delivery area by autoid and name.
        /// With no rows, it returns an empty string and no empty select.
        /// </summary>
        public static string GetDeliveryAreaListSelect()
        {
            // This local builder hides the thread-static one, so this method does not reset or use
            // the shared buffer.
            StringBuilder builder = new StringBuilder();
            DeliveryArea area = new DeliveryArea();
            using (DataSet ds = Shop.SearchDeliveryArea(area))
            {
                if (Util.CheckDataSet(ds))
                {
                    DataRow dr = null;
                    builder.Append("<select id='ddlArea'>");
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        // Option values are written without quotes.
                        builder.Append(" <option value=" + dr["autoid"].ToString() + ">" + dr["areaname"].ToString() + "</option>");
                    }
                    builder.Append("</select>");
                }
            }
            return builder.ToString();
        }
        #endregion

        #region 产品评论

        /// <summary>
        /// Renders one page of a product's comments and returns the product's total comment count
        /// through recordCount.
        /// </summary>
        public static string GetProComment(int proId, out int recordCount)
        {
            recordCount = 0;
            ProComment comment = new ProComment();
            comment.ProId = proId;
            // Only comments that are checked, have a reply and are not shielded are listed and
            // counted. The filter is sorted by AddingTime.
            comment.IsChecked = true;
            comment.IsReplied = true;
            comment.IsShielded = false;
            comment.SortingName = "[AddingTime]";
            comment.ColumnList = "[autoid],[addingtime],[memberid],[replyingcontent],[replyingtime],[content]";
            comment.PageSize = PageSize;
            // The page number comes from the "Page" parameter, with page 1 when it is missing or
            // not positive.
            comment.PageIndex = Util.GetPageParamsAndToInt("Page") > 0 ? Util.GetPageParamsAndToInt("Page") : 1;
            builder = new StringBuilder();
            using (DataSet ds = Shop.SearchProComment(comment))
            {
                if (Util.CheckDataSet(ds))
                {

                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        builder.Append("<ul class=\"commentsection\" >\r\n");
                        builder.Append("<li class=\"commenttitle\">\r\n[");
                        // The member id and the comment text go through HttpUtility.HtmlEncode, so
                        // markup characters in them show as text.
                        builder.Append(HttpUtility.HtmlEncode(dr["memberid"].ToString()));
                        builder.Append("]于");
                        builder.Append(Util.ConvertToDateTime(dr["addingtime"].ToString()));
                        builder.Append("写道:<li class=\"commentcontent\">\r\n");

                        builder.Append(HttpUtility.HtmlEncode(dr["Content"].ToString()));
                        builder.Append("</li>\r\n");
                        builder.Append("<li class=\"replytitle\">\r\n");
                        builder.Append("回复于");
                        builder.Append(Util.ConvertToDateTime(dr["ReplyingTime"].ToString()));
                        builder.Append("</li>\r\n<li class=\"replycontent\">\r\n");
                        builder.Append(dr["ReplyingContent"].ToString());
                        builder.Append("</li>\r\n");
                        builder.Append("</ul>\r\n");
                    }
                }
            }

            // The count query reuses the same filter, including the checked, replied and shielded
            // settings, so the total matches the listed set. Only the column list changes to
            // count(*).
            comment.ColumnList = "count(*)";
            comment.PageIndex = Util.GetPageParamsAndToInt("Page") > 0 ? Util.GetPageParamsAndToInt("Page") : 1;
            comment.PageSize = PageSize;
            using (DataSet ds = Shop.SearchProComment(comment))
            {
                if (Util.CheckDataSet(ds))
                {
                    // The total is the first cell of the first row. recordCount stays 0 when the
                    // check fails.
                    recordCount = Util.ChangeStrToInt(ds.Tables[0].Rows[0][0].ToString());
                }
            }
            return builder.ToString();
        }

        #endregion 

        #region 文章信息
        /// <summary>
        /// Loads an article by the "NewsId" parameter into a new Article with title, content and
        /// adding time. When the parameter reads as -100 or no row is found, the empty Article is
        /// returned.
        /// </summary>
        public static Article GetArticle()
        {
            int newsId =Util.GetPageParamsAndToInt("NewsId");
            Article news = new Article();
            // Skips the query for the -100 value that the parameter reader returns.
            if (newsId != -100)
            {
                using (DataSet ds = Shop.GetArticle(newsId))
                {
                    if (Util.CheckDataSet(ds))
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        news.Title = dr["Title"].ToString();
                        news.Content = dr["Content"].ToString();
                        news.AddingTime = Util.ConvertToDateTime(dr["AddingTime"].ToString());
                    }
                }
            }
            return news;
        }
        #endregion

        #region 网站公告
        /// <summary>
        /// Returns the notice text from the cached site configuration. An empty Config gives its
        /// default Notice.
        /// </summary>
        public static string GetPublicNotice()
        {
            return GetSiteInfo.Notice;
        }
        #endregion

        #region 网站协议
        /// <summary>
        /// Reads only the RegistrationAgreement column from the configuration query and returns the
        /// first row's value, or "" when there is none.
        /// </summary>
        public static string GetAgreement()
        {
            MisaZo.Entity.Config config = new MisaZo.Entity.Config();
            // Page index 0 is passed to Shop.GetConfig as it is, the same value the navigation,
            // friend-link and article-type queries use.
            config.PageIndex = 0;
            config.ColumnList = "[RegistrationAgreement]";
            using (DataSet ds = Shop.GetConfig(config))
            {
                if (Util.CheckDataSet(ds))
                {
                    dr=ds.Tables[0].Rows[0];
                    // This sets the thread-static dr, not a local, before returning.
                    return dr["RegistrationAgreement"].ToString();
                }
                return "";
            }
        } 
        #endregion 

        #region 导航文字列表(带链接）\左侧导航

        /// <summary>
        /// Builds the left-column navigation list from published nav types, each as a
        /// square-bulleted link.
        /// </summary>
        public static string GetNavItemsLeftColumn()
        {
            builder = new StringBuilder();
            NavType nav = new NavType();
            nav.ColumnList = "[AutoId],[NavName],[UrlToNav],[IsInner]";
            nav.IsPublished = true;
            nav.PageIndex = 0;
            using (DataSet ds = Shop.GetNavType(nav))
            {

                if (Util.CheckDataSet(ds))
                {

                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = ds.Tables[0].Rows[i];

                        // External items link straight to their UrlToNav value. Inner items link
                        // to ExtraInfo.aspx with their autoid, where GetNavType loads their
                        // content.
                        if (!Util.ChangeStrToBool(dr["IsInner"].ToString()))
                        {
                            builder.Append("<li style=\"list-style-type:square;margin-left:30px\">");
                            builder.Append("<a  title='" + dr["NavName"] + "' href=\"" + dr["UrlToNav"].ToString() + "\">" + dr["NavName"].ToString() + "</a>");
                            builder.Append("</li>");
                        }
                        else
                        {
                            // Inner items ignore UrlToNav and use only the autoid.
                            builder.Append("<li style=\"list-style-type:square;margin-left:30px\">");
                            builder.Append("<a  title='" + dr["NavName"] + "' href=\"ExtraInfo.aspx?id=" + dr["autoid"].ToString() + "\">" + dr["NavName"].ToString() + "</a>");
                            builder.Append("</li>");
                        }
                    }
                }
            }

            return builder.ToString();

        } 


        /// <summary>
        /// 导航栏用的文字(带链接）
        /// </summary>
        public static string GetNavItems()
        {
            // Same data and link rule as GetNavItemsLeftColumn, but written as bare anchors that
            // open in a new window.
            builder = new StringBuilder();
            NavType nav = new NavType();
            nav.ColumnList = "[AutoId],[NavName],[UrlToNav],[IsInner]";
            nav.IsPublished = true;
            nav.PageIndex = 0;
            using (DataSet ds = Shop.GetNavType(nav))
            {

                if (Util.CheckDataSet(ds))
                {

                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = ds.Tables[0].Rows[i];

                        // IsInner is read as a string and converted by Util.ChangeStrToBool. A
                        // value it reads as false takes the external link path.
                        if (!Util.ChangeStrToBool(dr["IsInner"].ToString()))
                        {
                            builder.Append("<a target=\"_blank\" title='" + dr["NavName"] + "' href=\"" + dr["UrlToNav"].ToString() + "\">" + dr["NavName"].ToString() + "</a>");
                        }
                        else
                        {
                            builder.Append("<a target=\"_blank\" title='" + dr["NavName"] + "' href=\"ExtraInfo.aspx?id=" + dr["autoid"].ToString() + "\">" + dr["NavName"].ToString() + "</a>");
                        }

                        // Puts a separator between items but not after the last. Three items A, B
                        // and C give "A  |  B  |  C".
                        if (i != ds.Tables[0].Rows.Count - 1)
                        {
                            builder.Append("  |  ");
                        }
                    }
                }
            }

            return builder.ToString();

        }
        #endregion 

        #region 帮助类信息
        /// <summary>
        /// Renders one page of help types as links to their UrlToNav values, with names cut to 60
        /// characters.
        /// </summary>
        public static string GetHelpType()
        {
            builder = new StringBuilder();
            HelpType helpType = new HelpType();
            // The page number comes from the "HelpId" parameter, with page 1 when it is missing or
            // not positive.
            helpType.PageIndex = Util.GetPageParamsAndToInt("HelpId") > 0 ? Util.GetPageParamsAndToInt("HelpId") : 1;
            helpType.PageSize = PageSize;
            helpType.ColumnList = "[AutoId],[NavName],[UrlToNav]";
            using (DataSet ds = Shop.GetHelpType(helpType))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        builder.Append("<ul> \r\n");
                        // Each link sits in its own ul, and the closing tag written after the
                        // anchor is a second <li> opening tag.
                        builder.Append("<li><a target=\"_blank\" href=\"" + dr["UrlToNav"] + "\">" + Util.CutString(dr["NavName"].ToString(), 60) + "</a><li> \r\n");
                        builder.Append("</ul> \r\n");
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Loads one help item by the "helpid" parameter, with content, title and adding and
        /// altering times. An empty HelpItems is returned when no row is found.
        /// </summary>
        public static HelpItems GetHelpItems()
        {
            // The value is passed on without the -100 check that GetNavType uses.
            int helpId = Util.GetPageParamsAndToInt("helpid");
            HelpItems helpItems = new HelpItems();
            using (DataSet ds = Shop.GetHelpItems(helpId))
            {
                if (Util.CheckDataSet(ds))
                {
                    dr = ds.Tables[0].Rows[0];
                    helpItems.Content = dr["Content"].ToString();
                    helpItems.Title = dr["Title"].ToString();
                    helpItems.AddingTime = Util.ConvertToDateTime(dr["AddingTime"].ToString());
                    helpItems.AlteringTime = Util.ConvertToDateTime(dr["AlteringTime"].ToString());
                }
            }
            return helpItems;
        } 
        #endregion 

        #region 获取扩展内容

        /// <summary>
        /// Loads the nav type named by the "id" parameter, the target of the ExtraInfo.aspx links
        /// built above.
        /// </summary>
        public static NavType GetNavType()
        {

            NavType navType = new NavType();
            int typeid = Util.GetPageParamsAndToInt("id");
            // When the parameter reads as -100 the query is skipped and an empty NavType is
            // returned.
            if (typeid != -100)
            {
                using (DataSet ds = Shop.GetNavType(typeid))
                {
                    if (Util.CheckDataSet(ds))
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        // AutoId is taken from the request parameter, not from the row, and is set
                        // only when a row was found.
                        navType.AutoId = typeid;
                        navType.Content = dr["content"].ToString();
                        navType.IsInner = Util.ChangeStrToBool(dr["IsInner"].ToString());
                        navType.NavName = dr["navname"].ToString();
                    }
                }
            }
            return navType;

        } 


        #endregion 

        #region 限时促销  促销信息列表
        /// <summary>
        /// Lists the first page of promotion messages, each with a radio button named
        /// "PromotionMessage" whose value is its AutoId and a title cut to 40 characters.
        /// </summary>
        public static string GetPromotionMessage()
        {
            PromotionMessage pro = new PromotionMessage();
            pro.ColumnList = "[AutoId],[Title]";
            pro.PageSize = PageSize;
            pro.PageIndex = 1;
            builder = new StringBuilder();
            using (DataSet ds = Shop.GetPromotionMessage(pro))
            {
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        builder.Append("<ul> \r\n");
                        // The id "PromotionMessage" plus AutoId gives each radio a unique id, for
                        // example PromotionMessage7 for AutoId 7.
                        builder.Append("<li><input type=\"radio\" name=\"PromotionMessage\" id=\"PromotionMessage" + dr["AutoId"].ToString() + "\" value=\"" + dr["AutoId"].ToString() + "\" /></li> \r\n");
                        builder.Append("<li>" + Util.CutString(dr["Title"].ToString(),  40) + "</li> \r\n");
                        builder.Append("</ul> \r\n");
                    }


                }
            }
            return builder.ToString();
        } 
        #endregion

        #region 文件下载列表
        /// <summary>
        /// Renders one page of downloadable files with names and dates, and returns the total file
        /// count through AllRecordCount.
        /// </summary>
        public static string GetFileInfo(out int AllRecordCount)
        {
            FileInformation file = new FileInformation();
            file.ColumnList = "[autoid],[fname],[addingtime]";
            file.PageSize = PageSize;

            // The page number comes from the "Page" parameter, with page 1 when it is missing or
            // not positive.
            file.PageIndex = Util.GetPageParamsAndToInt("Page") > 0 ? Util.GetPageParamsAndToInt("Page") : 1;

            builder = new StringBuilder();
            using (DataSet ds = Shop.GetFileInfo(file))
            {
                if (Util.CheckDataSet(ds))
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        builder.Append("<ul>");
                        builder.Append("<li class=\"col1\">");
                        // The link calls the page script function Handler with the file's autoid.
                        // href='#' keeps the browser on the same page.
                        builder.Append("<a title='" + dr["fname"].ToString() + "' onclick=\"Handler('");
                        builder.Append(dr["autoid"].ToString());
                        builder.Append("')\" href='#'>");
                        builder.Append(Util.CutString(dr["fname"].ToString(), GetSiteInfo.NewsTitleNum));
                        builder.Append("</a>");
                        builder.Append("</li>");
                        builder.Append("<li class=\"col2\">");
                        // Dates use the short two-digit year format, for example 09-03-15.
                        builder.Append(Util.ConvertToDateTime(dr["addingtime"].ToString()).ToString("yy-MM-dd"));
                        builder.Append("</li>");
                        builder.Append("</ul>");
                    }
                }
            }

            // A separate filter object, so the count query does not inherit the list's column
            // list.
            FileInformation file2 = new FileInformation();
            AllRecordCount = 0;
            HtmlContent hc = new HtmlContent();
            // On this new page instance the key is never set, so the count query below is the path
            // that runs.
            if (hc.ViewState["AllFileCount"] == null)
            {
                file2.ColumnList = "count(*)";
                file2.PageIndex = Util.GetPageParamsAndToInt("Page") > 0 ? Util.GetPageParamsAndToInt("Page") : 1;
                file2.PageSize = PageSize;
                using (DataSet ds = Shop.GetFileInfo(file2))
                {
                    if (Util.CheckDataSet(ds))
                    {
                        // The total is the first cell of the count query. The else branch sets 0
                        // when the check fails.
                        AllRecordCount = Util.ChangeStrToInt(ds.Tables[0].Rows[0][0].ToString());
                    }
                    else
                    {
                        AllRecordCount = 0;
                    }
                }
            }
            else
            {
                // This branch takes the total from ViewState when the "AllFileCount" key holds a
                // value.
                AllRecordCount = Util.ChangeStrToInt(hc.ViewState["AllFileCount"].ToString());

            }

            return builder.ToString();
        }  
        #endregion 

        #region 友情链接
        /// <summary>
        /// Lists every friend link as an anchor that opens in a new window, with linkUrl as the
        /// target and linkText as the visible text.
        /// </summary>
        public static string GetFriendLink()
        {
            FriendLink friend = new FriendLink();
            friend.PageIndex = 0;
            friend.ColumnList = "[linkUrl],[linkText],[AutoId]";
            using (DataSet ds = Shop.GetFriendLink(friend))
            {
                // A local builder inside the using block, so the shared per-thread buffer is left
                // alone. Only the shared dr is written.
                StringBuilder builder = new StringBuilder();
                if (Util.CheckDataSet(ds))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].Rows[i];
                        builder.Append("<li><a target=\"_blank\" href=\"");
                        builder.Append(dr["linkUrl"].ToString());
                        builder.Append("\">");
                        builder.Append(dr["linkText"]);
                        builder.Append("</a><li>\r\n");
                    }
                }
                return builder.ToString();
            }
        } 
        #endregion

        #region 页脚信息
        /// <summary>
        /// Resets the per-thread buffer and returns fixed empty-list markup, so any text left in
        /// the buffer from earlier calls is dropped.
        /// </summary>
        public static string GetFootInfo()
        {
            builder = new StringBuilder();
            return "<ul><li></li></ul>";
        }
        #endregion

        #region Other Methods

        #region 解析会员登录状态
        /// <summary>
        /// 会员登录 信息
        /// </summary>
        /// <returns></returns>
        public static string MemberInfo()
        {
            // The site name for the greeting comes from cached configuration.
            MisaZo.Entity.Config cfg = GetSiteInfo;
            string memberInfo = "";

            // A non-empty member id cookie means the member is treated as logged in. The cookie is
            // read again for each use below.
            if (MisaZoCookie.ReadMemberId() != "")
            {
                // The logout link calls the page scripts LoginOut and then LastLoginTime with the
                // member id. The id is written into the script as it is.
                memberInfo = MisaZoCookie.ReadMemberId() + " 您好，欢迎来到" + (cfg.siteName) + "! &nbsp;<a href=\"javascript:LoginOut();LastLoginTime('"
                    + MisaZoCookie.ReadMemberId() + "')\">注销</a> | <a href=\"usercenter.aspx\">会员中心</a> | <a target=\"_blank\" href=\"FindPassword.aspx\">找回密码</a> ";
            }
            else
            {
                // Guests get register and login links, while the member-centre and password links
                // appear in both states.
                memberInfo = "您好，欢迎来到" + (cfg.siteName) + "! &nbsp; &nbsp;<a href=\"userreg.aspx\">注册</a> | <a href=\"userlogin.aspx\">登录</a> |     <a href=\"usercenter.aspx\">会员中心</a> | <a target=\"_blank\" href=\"FindPassword.aspx\">找回密码</a> ";
            }
            return memberInfo;
        } 
        #endregion

        #endregion
        #region NetHelpers

        #region 根据文章类型ID 获取文章
        /// <summary>
        /// Finds the id of the article type whose name matches TypeName exactly. It loads every
        /// type and filters in memory, returning 0 when there is no match.
        /// </summary>
        public int GetTypeId(string TypeName)
        {
            ArticleType articleType = new ArticleType();
            articleType.PageIndex = 0;
            articleType.ColumnList = "[AutoId],[TypeName]";
            int typeId = 0;
            using (DataSet ds = Shop.GetArticleType(articleType))
            {
                if (Util.CheckDataSet(ds))
                {
                    // DataTable.Select takes an expression in which a single quote inside a string
                    // literal is written as two quotes, so a name such as O'Neil becomes
                    // 'O''Neil'.
                    DataRow[] drRow = ds.Tables[0].Select("TypeName='" + TypeName.Replace("'", "''") + "'");
                    if (drRow.Length > 0)
                    {
                        // When several types share a name, the first row returned by Select gives
                        // the id.
                        typeId = Util.ChangeStrToInt(drRow[0]["AutoId"].ToString());
                    }
                }
            }
            return typeId;
        }

        /// <summary>
        /// Loads the first article of the named type into an Article with title, times and content.
        /// For an unknown name the type id is 0 and that id is queried.
        /// </summary>
        public Article GetArticleContent(string TypeName)
        {

            Article article = new Article();
            // GetTypeId runs its own query first, so this method makes two database calls.
            using (DataSet ds = Shop.GetArticleByTypeId(GetTypeId(TypeName)))
            {
                if (Util.CheckDataSet(ds))
                {
                    article.Title = ds.Tables[0].Rows[0]["Title"].ToString();
                    article.AddingTime = Util.ConvertToDateTime(ds.Tables[0].Rows[0]["AddingTime"].ToString());
                    article.AlertingTime = Util.ConvertToDateTime(ds.Tables[0].Rows[0]["AlertingTime"].ToString());
                    article.Content = ds.Tables[0].Rows[0]["Content"].ToString();
                }
            }
            return article;
        }
        #endregion

        /// <summary>
        /// Renders up to RowCount articles of the named type, each as id, title link, adding date
        /// and altering date.
        /// </summary>
        public string GetArticleContent(string TypeName, int RowCount)
        {
            string ArtcleContent = "";
            using (DataSet ds = Shop.GetArticleByTypeId(GetTypeId(TypeName)))
            {
                if (Util.CheckDataSet(ds))
                {
                    int RowNum = 0;
                    // RowCount limits the rows only when it is between 1 and the row count. With
                    // 10 rows, RowCount 3 gives 3, while RowCount 0 or 15 gives all 10.
                    if (RowCount > 0 && RowCount < ds.Tables[0].Rows.Count)
                    {
                        RowNum = RowCount;
                    }
                    else
                    {
                        RowNum = ds.Tables[0].Rows.Count;
                    }

                    for (int i = 0; i < RowNum; i++)
                    {
                        DataRow dr = ds.Tables[0].Rows[i];
                        // Markup is built by string concatenation, which makes a new string on
                        // each step, unlike the builder used elsewhere.
                        ArtcleContent += "<ul>";
                        ArtcleContent += "<li>" + dr["AutoId"].ToString() + "</li>";
                        ArtcleContent += "<li><a href=\"xxxx.aspx?AutoId=" + dr["AutoId"].ToString() + "\">" + dr["Title"].ToString() + "</a></li>";
                        ArtcleContent += "<li>" + Util.ConvertToDateTime(dr["AddingTime"].ToString()).ToString("yyyy年MM月dd日") + "</li>";
                        ArtcleContent += "<li>" + Util.ConvertToDateTime(dr["AlertingTime"].ToString()).ToString("yyyy年MM月dd日") + "</li>";
                    }
                }
            }
            return ArtcleContent;
        }

        /// <summary>
        /// 通过字段名集合来筛选重复的数据行
        /// </summary>
        /// <param name="SourceTable">数据源</param>
        /// <param name="FieldNames">字段清单</param>
        /// <returns>返回去重后的数据表</returns>
        private static DataTable SelectDistinct(DataTable SourceTable, params string[] FieldNames)
        {

            // Throws ArgumentNullException both when no field names are given and when the array
            // is null.
            if (FieldNames == null || FieldNames.Length == 0)
                throw new ArgumentNullException("FieldNames");

            // Holds the field values of the last row added, one slot per field. The slots start
            // null, so the first row always counts as new.
            object[] lastValues = new object[FieldNames.Length];
            DataTable newTable = new DataTable();
            // The new table keeps only the chosen columns, with the same data types as the source.
            foreach (string fieldName in FieldNames)
                newTable.Columns.Add(fieldName, SourceTable.Columns[fieldName].DataType);

            // An empty filter selects every row, and the sort string is the field names joined by
            // commas, so rows with equal values end up next to each other.
            DataRow[] orderedRows = SourceTable.Select("", string.Join(",", FieldNames));

            // Because equal tuples are adjacent after the sort, comparing each row with the last
            // one added keeps one row per distinct tuple. Rows (1,A), (2,B), (1,A) sort to (1,A),
            // (1,A), (2,B) and give (1,A) and (2,B).
            foreach (DataRow row in orderedRows)
            {
                // The row copy is added first and then the remembered values are updated, so the
                // next row is compared with this one.
                if (!fieldValuesAreEqual(lastValues, row, FieldNames))
                {
                    newTable.Rows.Add(createRowClone(row, newTable.NewRow(), FieldNames));
                    setLastValues(lastValues, row, FieldNames);
                }
            }
            return newTable;
        }

        /// <summary>
        /// Compares the remembered values with the row's fields in order and stops at the first
        /// difference. Any null slot counts as a difference.
        /// </summary>
        private static bool fieldValuesAreEqual(object[] lastValues, DataRow currentRow, string[] fieldNames)
        {
            bool areEqual = true;
            for (int i = 0; i < fieldNames.Length; i++)
            {
                // Uses object.Equals, so values of different boxed types, such as an int and a
                // long holding 5, count as different.
                if (lastValues[i] == null || !lastValues[i].Equals(currentRow[fieldNames[i]]))
                {
                    areEqual = false;
                    break;
                }
            }
            return areEqual;
        }

        /// <summary>
        /// Copies only the named fields from the source row into the new row. The caller adds the
        /// returned row to its table.
        /// </summary>
        private static DataRow createRowClone(DataRow sourceRow, DataRow newRow, string[] fieldNames)
        {
            foreach (string field in fieldNames)
                newRow[field] = sourceRow[field];
            return newRow;
        }

        /// <summary>
        /// Remembers the current row's field values, in the same order as fieldNames, for the next
        /// comparison.
        /// </summary>
        private static void setLastValues(object[] lastValues, DataRow sourceRow, string[] fieldNames)
        {
            for (int i = 0; i < fieldNames.Length; i++)
                lastValues[i] = sourceRow[fieldNames[i]];
        }

        #endregion 

    }
}
