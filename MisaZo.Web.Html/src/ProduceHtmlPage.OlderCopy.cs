/*
 * Renders storefront pages as strings. Each public Write method reads an HTML template from the
 * Template folder and swaps $…$ tokens for site settings and for ready-made fragments from the
 * HtmlContent, HtmlProduct, HtmlCart, HtmlOrder, HtmlUser, HtmlGift and HtmlPay helpers. Most
 * follow one path: ReadTemplate, page tokens, shared header and ad tokens, ReplaceFootInfo,
 * alternate site tokens, then a powered-link step tested with powerPattern. Paged pages get a
 * record count through an out parameter and pass it to ReplacePageList. Every Replace scans the
 * whole current string, so the order of steps decides which value fills a token named twice.
 */
using System;
using System.Text;
using MisaZo.Entity;
using System.Data;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Plugin;
using System.Text.RegularExpressions;
using MisaZo.Pay;

namespace MisaZo.Web.Html
{
    /// <summary>
    /// 生成UI页面
    /// </summary>
    public class ProduceHtmlPage
    {
        /// <summary>
        /// Decides whether the powered token stands alone between two tags. The whole template must
        /// be: one or more characters other than a caret, then a '&gt;', optional whitespace, the
        /// token, optional whitespace, a '&lt;/', and more non-caret characters to the end. A span
        /// whose only content is the token, with or without spaces around it, matches. A paragraph
        /// reading "Link: " before the token does not, because text sits between the '&gt;' and the
        /// token. The negated class also matches line breaks, so the test covers the whole
        /// multi-line template. A single caret anywhere in the template makes it fail.
        /// </summary>
        private static string powerPattern = "^[^^]+>[\\s]*\\$misazo_powered\\$[\\s]*</[^^]+$";

        #region 读取模板文件
        /// <summary>
        /// 读取模板文件
        /// </summary>
        /// <param name="FileName">模板文件名称</param>
        /// <returns>读取后的字符串值</returns>
        public static string ReadTemplate(string FileName)
        {
            // Turns an app-relative path such as ~/Template/index.html into a physical file path
            // through Server.MapPath. It therefore needs a current HTTP request, because
            // HttpContext.Current is read directly.
            string reallyFileName = System.Web.HttpContext.Current.Server.MapPath(FileName);

            System.IO.StreamReader sr = null;
            string textString = string.Empty;

            // The file is decoded as GB2312, the Simplified Chinese code page, so template files
            // must be saved in that encoding or their Chinese text comes out garbled. The whole
            // file is read into one string and nothing is kept between calls. Every page build
            // reads its template from disk again, and paged pages also read pager.html.
            try
            {
                //以流的方式读取文件到内存中
                sr = new System.IO.StreamReader(reallyFileName, System.Text.Encoding.GetEncoding("gb2312"));

                //将读取到内存中的文件转换成字符串
                textString = sr.ReadToEnd();
                sr.Close(); //关闭数据流
            }
            catch (Exception ex)
            {
                // On any failure, such as a missing template file, the exception message is
                // written into the response body and the response is ended. The request stops here
                // instead of handing a template back to the caller's chain of Replace calls.
                System.Web.HttpContext.Current.Response.Write(ex.Message);
                System.Web.HttpContext.Current.Response.End();
                sr.Close();
            }
            // On success this is the full file text. It begins as an empty string.
            return textString;
        }
        #endregion

        #region 生成相应的静态页面
        ///<summary>
        ///生成相应的静态页面
        ///</summary>
        ///<param name="str">要写到页面中的内容</param>
        ///<returns>true/false</returns>
        private static bool CreateHtml(string str)
        {
            // Writes a finished page string to a file and reports whether it succeeded. isCreate
            // becomes true only after both Write and Flush have completed, so a false result means
            // an exception was caught and its message was written to the response.
            bool isCreate = false;

            System.IO.StreamWriter sw = null;
            // The file name is the current local time, formatted with the current culture's
            // default DateTime pattern, followed by .html. No directory is given and MapPath is
            // not used, so the path is resolved against the process's current directory.
            string FileName = System.DateTime.Now.ToString() + ".html";
            // The writer is opened with append set to false, so an existing file of the same name
            // is overwritten. It encodes as UTF-8, whereas ReadTemplate decodes templates as
            // GB2312.
            try
            {
                //以流的方式向文件中写入
                sw = new System.IO.StreamWriter(FileName, false, Encoding.UTF8);

                sw.Write(str);
                sw.Flush();

                // Reached only when no exception was thrown by Write or Flush.
                isCreate = true;
            }
            catch (Exception ex)
            {
                // Failure handling matches ReadTemplate: the message goes into the response and
                // the response is ended.
                System.Web.HttpContext.Current.Response.Write(ex.Message);
                System.Web.HttpContext.Current.Response.End();
            }
            finally
            {
                sw.Close();
            }
            return isCreate;
        }
        #endregion

        #region 构造页码导航
        /// <summary>
        /// 构造页码导航
        /// </summary>
        /// <param name="RecordCount">数据总数</param>
        /// <returns>页码导航</returns>
        private static string ReplacePageList(int RecordCount)
        {
            // Renders the page-number bar for a list holding RecordCount items. HtmlPager.GetPager
            // turns the count into a Pager carrying the record count, page size, current index,
            // page count and the first, previous, list, next and last links, which are copied into
            // pager.html token by token. Callers must get the count first, from the out parameter
            // of their list helper. That is why each list page fills its list token on the line
            // before its pagelist token.
            Pager p = HtmlPager.GetPager(RecordCount);

            // pager.html is read again on every call, so an edit to it shows on the next request.
            // The finished fragment is returned, not written anywhere.
            string page = ReadTemplate("~/Template/pager.html");
            page = page.Replace("$misazo_recordcount$", p.RecordCount.ToString());
            page = page.Replace("$misazo_pagesize$", p.PageSize.ToString());
            page = page.Replace("$misazo_pageindex$", p.PageIndex.ToString());
            page = page.Replace("$misazo_pagecount$", p.PageCount.ToString());
            // The token is spelled frist, matching the Pager property FristPage. Replace is
            // ordinal and case-sensitive, so pager.html must use exactly that spelling.
            page = page.Replace("$misazo_fristurl$", p.FristPage);
            page = page.Replace("$misazo_prevurl$", p.PrevPage);
            page = page.Replace("$misazo_listpage$", p.ListPage);
            page = page.Replace("$misazo_nexturl$", p.NextPage);
            page = page.Replace("$misazo_lasturl$", p.LastPage);
            // The bottom navigation is filled inside the pager fragment itself, before that
            // fragment is spliced into the page. The page's own later navbottom Replace therefore
            // sees no token left from the pager.
            page = page.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            return page;
        }
        #endregion

        #region 替换页面底部信息
        /// <summary>
        /// 替换页面底部信息
        /// </summary>
        /// <param name="temp"></param>
        /// <returns></returns>
        public static string ReplaceFootInfo(string temp)
        {
            // Fills the footer tokens that nearly every page shares, using the site Config
            // returned by HtmlContent.GetSiteInfo. It takes and returns the whole page text, so
            // callers run it after their page-specific tokens. Any footer token carried in by an
            // earlier fragment is filled here as well. A token that a page has already filled,
            // such as address or email on the checkout pages, keeps its earlier value, because its
            // token text is already gone.
            Config c = HtmlContent.GetSiteInfo;
            // Company name, phone, fax, email, site name, domain and poll code each come from one
            // Config field. Each Replace changes every occurrence of its token in the page.
            temp = temp.Replace("$misazo_companyname$", c.companyName);
            temp = temp.Replace("$misazo_tell$", c.Tell);
            temp = temp.Replace("$misazo_fax$", c.Fax);
            temp = temp.Replace("$misazo_email$", c.Email);
            temp = temp.Replace("$misazo_sitename$", c.siteName);
            temp = temp.Replace("$misazo_sitedomain$", c.SiteDomain);
            temp = temp.Replace("$misazo_sitepollcode$", c.SitePollCode);
            temp = temp.Replace("$misazo_address$", c.Address);
            temp = temp.Replace("$misazo_postcode$", c.Postcode);
            // The outer statistic code is inserted verbatim, without HTML encoding, so whatever
            // markup that setting holds becomes part of the page.
            temp = temp.Replace("$misazo_outerstatisticcode$", c.OuterStatisticCode);
            // navbottom is filled here too. A page that skips its own navbottom Replace still gets
            // the bottom navigation from this step.
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            return temp;

        }
        #endregion

        #region 将数据写到模板中(生成Index页面)

        /// <summary>
        /// 将数据写到模板中
        /// </summary>
        /// <returns>替换后的字符串</returns>
        public static string WriteIndexFile()
        {
            // Builds the home page from index.html. c holds the site Config, read once and used
            // for the online-service and domain tokens. Many other lines read
            // HtmlContent.GetSiteInfo again instead, and each of those accesses runs the property
            // getter anew.
            Config c = HtmlContent.GetSiteInfo;
            Activity Activity = HtmlGift.GetActivity();
            string sql = string.Empty;

            // The template is read after the Config and activity lookups. A failed read therefore
            // ends the request only after those calls have already run.
            string temp = ReadTemplate("~/Template/index.html");

            // Title, keywords and description are the site-wide meta values. Pages with their own
            // meta text, such as product detail, use separate tokens for it.
            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            // The category select options, the left-hand category list and the brand block come
            // from HtmlProduct as finished markup and are spliced in unchanged.
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());
            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());
            // HeadInfo is filled from HtmlContent.MemberInfo on every page that has it. It is the
            // only shared token whose content is produced per visitor rather than from site
            // settings.
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_newpro$", HtmlProduct.GetIndexNewPro());
            temp = temp.Replace("$misazo_bestpro$", HtmlProduct.GetIndexBestPro());
            temp = temp.Replace("$misazo_hotpro$", HtmlProduct.GetIndexHotPro());
            // The short news block is built by passing 5 to GetNewsByNum. The separate newslist
            // token, filled further down, takes the GetIndexNews output instead.
            temp = temp.Replace("$misazo_newslistbynum$", HtmlContent.GetNewsByNum(5));
            // The activity name token takes HtmlGift.GetUIActivity output, not the Activity object
            // fetched at the top of the method.
            temp = temp.Replace("$misazo_activityname$", HtmlGift.GetUIActivity());
            // The sitedomain token is filled here from c, before ReplaceFootInfo would fill it
            // with the same Config domain. Either step yields the same text on this page.
            temp = temp.Replace("$misazo_onlineservice$", c.OnlineChat);
            temp = temp.Replace("$misazo_sitedomain$", c.SiteDomain);
            temp = temp.Replace("$misazo_newslist$", HtmlContent.GetIndexNews());
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_contactinfo$", HtmlContent.WriteIndexPageContactInfo());
            temp = temp.Replace("$misazo_indexpromotion$", HtmlProduct.WriteIndexPromotion());
            temp = temp.Replace("$misazo_salerank$", HtmlProduct.GetIndexSaleRank());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            // The cart summary and the finished-order notice are fetched on every home-page build,
            // as they are on most pages in this class.
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            // Each ad slot is looked up by passing its own token text as the key. Renaming a
            // column token therefore also changes the key sent to GetAdvertisementShowInfo. Only
            // the home page fills the right-column slot as well as the upper and middle ones.
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = temp.Replace("$misazo_rightcolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_rightcolumn$"));
            // The footer pass comes after all page tokens. Any footer token carried into the page
            // by the fragments above, such as inside an ad body, is filled here as well.
            temp = ReplaceFootInfo(temp);
            // These four tokens are alternate names for values ReplaceFootInfo also uses: siteurl
            // takes the domain, siteicp takes the poll code and sitecount takes the outer
            // statistic code. The sitename line catches any site-name token still left in the
            // page.
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            // Powered-link step, with three outcomes. If there is no powered token, the link is
            // added just before the closing body tag. If the token is present and powerPattern
            // finds it standing alone between tags, the link still goes before the closing body
            // tag and the token is left in the output. If the token is present but the pattern
            // fails, the token itself is replaced by the link.
            if (temp.Contains("$misazo_powered$"))
            {
                // The regex scans the whole page as it is after every replacement above, so markup
                // that fragments inserted around the token also affects the match.
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    // Replace touches every closing body tag. A page holding two such tags would
                    // get two links.
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    // Only this branch removes the token. Each occurrence of it becomes the same
                    // link.
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                // Without a token the link is still added, so every page built by this method
                // carries it as long as the page has a closing body tag.
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            // The finished page is returned as a string. Nothing here writes it to the response or
            // to disk.
            return temp;

        }
        #endregion

        #region 生成联系方式页面
        /// <summary>
        /// 生成联系方式页面
        /// </summary>
        /// <returns>替换过的联系方式页面</returns>
        public static string WriteContactUsFile()
        {
            // Builds the contact page from contactus.html. The contact details are taken directly
            // from the site Config rather than from a fragment helper.
            string temp = ReadTemplate("~/Template/contactus.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            // contact, tel1, cellphone and qqlist are tokens only this page fills. tel1 takes the
            // same Tell value that the footer puts in its tell token.
            temp = temp.Replace("$misazo_contact$", HtmlContent.GetSiteInfo.Contact);
            temp = temp.Replace("$misazo_tel1$", HtmlContent.GetSiteInfo.Tell);
            temp = temp.Replace("$misazo_fax$", HtmlContent.GetSiteInfo.Fax);
            temp = temp.Replace("$misazo_cellphone$", HtmlContent.GetSiteInfo.CellPhone);
            temp = temp.Replace("$misazo_email$", HtmlContent.GetSiteInfo.Email);
            // Address, postcode, fax and email are also footer tokens. Filling them here first
            // leaves nothing for the footer pass to change, and the values are the same site
            // values either way.
            temp = temp.Replace("$misazo_qqlist$", HtmlContent.GetSiteInfo.QQList);
            temp = temp.Replace("$misazo_address$", HtmlContent.GetSiteInfo.Address);
            temp = temp.Replace("$misazo_postcode$", HtmlContent.GetSiteInfo.Postcode);
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            // Only the upper and middle ad slots are filled. A right-column token in this template
            // stays as literal text.
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // Footer pass after the page tokens, followed by the alternate site tokens, as on the
            // home page.
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            // The cart summary is filled after the footer pass here. ReplaceFootInfo does not use
            // this token, so the position makes no difference to it.
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            // Same three-way powered-link rule as the home page, decided by powerPattern against
            // the page as filled so far.
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成活动详细页面
        /// <summary>
        /// 生成活动详细页面
        /// </summary>
        /// <returns>替换过的页面</returns>
        public static string WriteActivityInfoFile()
        {
            // Renders the current activity through the news detail template. The activity's title,
            // content and start time go into the news title, content and time slots. The activity
            // comes from GetUIActivityContent and must be non-null, because its fields are read
            // directly.
            Config c = HtmlContent.GetSiteInfo;
            Activity Activity = HtmlGift.GetUIActivityContent();

            // newsdetails.html is shared with WriteNewsInfoFile, so any change to its tokens
            // affects both pages.
            string temp = ReadTemplate("~/Template/newsdetails.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_salerank$", HtmlProduct.GetIndexSaleRank());
            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());
            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());
            // Title and content are inserted without HTML encoding, so activity content may
            // contain markup that renders as part of the page.
            temp = temp.Replace("$misazo_newstitle$", Activity.Title);
            temp = temp.Replace("$misazo_newscontent$", Activity.Content);
            // StartTime uses the default DateTime.ToString, so its layout follows the server's
            // current culture.
            temp = temp.Replace("$misazo_newstime$", Activity.StartTime.ToString());
            // Activities have no view counter, so the view-count slot gets fixed text meaning
            // "unknown", and the origin slot is cleared.
            temp = temp.Replace("$misazo_viewnum$", "不详");
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            // The publisher slot takes the site name from c, the Config read at the top of the
            // method.
            temp = temp.Replace("$misazo_publisher$", c.siteName);
            temp = temp.Replace("$misazo_origin$", "");
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            // Only the upper and middle ad slots are filled, as on most inner pages.
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            // The footer pass fills anything the news template shares with other pages, including
            // company and contact tokens.
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            // Powered-link step identical in logic to the home page.
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成收货人信息
        /// <summary>
        /// 生成收货人信息
        /// </summary>
        /// <returns>收货人信息模板</returns>
        public static string WriteAddConsigneeInfo()
        {
            // Builds the consignee entry form from addconsigneeinfo.html. Its only page-specific
            // content is the delivery-area select list. No logo, category or navbottom Replace
            // runs here, so the footer pass supplies the bottom navigation.
            string temp = ReadTemplate("~/Template/addconsigneeinfo.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            // The area list comes from HtmlContent.GetDeliveryAreaListSelect as ready-made select
            // markup.
            temp = temp.Replace("$misazo_arealist$", HtmlContent.GetDeliveryAreaListSelect());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            // The site notice comes directly from the Config.
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // The footer pass runs after the header and ad tokens.
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            // Powered-link step, same three cases as the other pages.
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成文件列表页面
        /// <summary>
        /// 生成文件列表页面
        /// </summary>
        /// <returns>文件列表</returns>
        public static string WriteFileListFile()
        {
            // Builds the download list from download.html. NonePageTotalNum is assigned only by
            // GetFileInfo's out parameter, and the compiler requires that assignment before the
            // pager line reads it.
            int NonePageTotalNum;
            // The template is read before any data lookups on this page.
            string temp = ReadTemplate("~/Template/download.html");


            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());
            // The file list markup and its total record count are produced by one call.
            temp = temp.Replace("$misazo_filelist$", HtmlContent.GetFileInfo(out NonePageTotalNum));
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            // The pager is sized from the count just returned. For example, a count of 45 goes
            // unchanged to HtmlPager.GetPager, which works out page size, current page and page
            // count.
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(NonePageTotalNum));
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            // The page ends after the footer pass. No powered-link step runs and the alternate
            // siteurl, siteicp and sitecount tokens are not filled, so any of them in this
            // template stays as text.
            temp = ReplaceFootInfo(temp);
            return temp;
        }
        #endregion

        #region 生成商品列表页面
        /// <summary>
        /// 生成商品列表页面
        /// </summary>
        /// <returns>商品列表</returns>
        public static string WriteProductFile()
        {
            // Builds the full product list from ProductList.html; this overload takes no sort
            // arguments. GetAllProductsList returns the list markup and, through its out
            // parameter, the total record count the pager needs.
            int NonePageTotalNum;
            // The template name here is mixed case, ProductList.html, while the sorted search and
            // category lists load it as productlist.html.
            string temp = ReadTemplate("~/Template/ProductList.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());
            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());
            // The product list has to be filled before the pager, because only this call assigns
            // NonePageTotalNum.
            temp = temp.Replace("$misazo_prolist$", HtmlProduct.GetAllProductsList(out NonePageTotalNum));
            // The pager reflects the same total that GetAllProductsList counted.
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(NonePageTotalNum));
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_salerank$", HtmlProduct.GetIndexSaleRank());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            // The notice, order notice and cart summary follow the same pattern as the home page.
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            // Footer pass after all page tokens, then the alternate site tokens.
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            // Powered-link step; it decides between linking before the closing body tag and
            // replacing the token in place.
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成商品快速查看页面
        /// <summary>
        /// 生成商品快速查看页面
        /// </summary>
       
        /// <returns>商品详细页面</returns>
        public static string WriteSideViewFile()
        {
            string temp = ReadTemplate("~/Template/productview.html");

            // GetSideView supplies the whole body of this page. The rest of the method fills only
            // the head tokens.
            temp = temp.Replace("$misazo_sideview$", HtmlContent.GetSideView());

            // Site-wide meta values are used even though the page shows a single product.
            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            // This page has no footer, ads, cart summary or powered-link step. It returns straight
            // after the head tokens.
            return temp;
        }
        #endregion

        #region 生成产品列表页(排序)
        /// <summary>
        /// 生成产品列表页
        /// </summary>
        /// <param name="sortingField">排序字段</param>
        /// <param name="isAsc">是否升序</param>
        /// <returns>页面</returns>
        public static string WriteProductFile(string sortingField, bool isAsc)
        {
            // Sorted overload of the product list. sortingField and isAsc go unchanged to
            // GetAllProductsList, so the field names it accepts are the ones that work here. The
            // rest of the build is the same as the unsorted overload.
            int NonePageTotalNum;
            string temp = ReadTemplate("~/Template/ProductList.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());
            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());
            // The sorted list and its record count come from one call, and the count then feeds
            // the pager on the next line.
            temp = temp.Replace("$misazo_prolist$", HtmlProduct.GetAllProductsList(sortingField, isAsc, out NonePageTotalNum));
            // The pager uses the same count whichever sort is chosen. Sorting changes only the
            // order of the rows, not the number of pages.
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(NonePageTotalNum));
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_salerank$", HtmlProduct.GetIndexSaleRank());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成搜索产品列表页(排序)
        /// <summary>
        /// 生成搜索产品列表页
        /// </summary>
        /// <param name="sortingField">排序字段</param>
        /// <param name="isAsc">是否升序</param>
        /// <returns>页面</returns>
        public static string WriteSearchListFile(string sortingField, bool isAsc)
        {
            // Search results reuse the product list template, loaded here as productlist.html. The
            // list comes from GetSearchProductList, sorted by the given field and direction.
            int NonePageTotalNum;
            // The template name is in lower case here, unlike WriteProductFile.
            string temp = ReadTemplate("~/Template/productlist.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());
            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());
            // Whatever search terms GetSearchProductList applies, it returns both the result
            // markup and the total hit count.
            temp = temp.Replace("$misazo_prolist$", HtmlProduct.GetSearchProductList(sortingField, isAsc, out NonePageTotalNum));
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(NonePageTotalNum));
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_salerank$", HtmlProduct.GetIndexSaleRank());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }

        /// <summary>
        /// 生成搜索产品列表页
        /// </summary>
        /// <returns>页面</returns>
        public static string WriteSearchListFile()
        {
            // Unsorted search overload. It matches the sorted one except that GetSearchProductList
            // is called with only the out parameter.
            int NonePageTotalNum;
            string temp = ReadTemplate("~/Template/productlist.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());
            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());
            // The hit count returned here sizes the pager on the next line.
            temp = temp.Replace("$misazo_prolist$", HtmlProduct.GetSearchProductList(out NonePageTotalNum));
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(NonePageTotalNum));
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_salerank$", HtmlProduct.GetIndexSaleRank());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成推荐产品列表页(排序)
        /// <summary>
        /// 生成推荐产品列表页
        /// </summary>
        /// <param name="sortingField">排序字段</param>
        /// <param name="isAsc">是否升序</param>
        /// <returns>页面</returns>
        public static string WriteCommendProductFile(string sortingField, bool isAsc)
        {
            // Recommended-product list. It uses the same template and sequence as the search page,
            // with GetCommendProductList supplying the sorted list and the record count.
            int NonePageTotalNum;
            string temp = ReadTemplate("~/Template/productlist.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());
            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());
            // Sort field and direction pass straight through to the helper.
            temp = temp.Replace("$misazo_prolist$", HtmlProduct.GetCommendProductList(sortingField, isAsc, out NonePageTotalNum));
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(NonePageTotalNum));
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_salerank$", HtmlProduct.GetIndexSaleRank());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成促销产品列表页
        /// <summary>
        /// 生成促销产品列表页
        /// </summary>
        /// <returns>页面</returns>
        public static string WriteSpecialProductFile()
        {
            // Promotional product list from SpecialProduct.html. Unlike the sorted list pages it
            // takes no sort arguments and fills no sale-rank, header-menu, help-bottom or
            // order-notice tokens.
            int NonePageTotalNum;
            string temp = ReadTemplate("~/Template/SpecialProduct.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());
            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());
            // GetSpecialProductList returns the list and its total count for the pager.
            temp = temp.Replace("$misazo_prolist$", HtmlProduct.GetSpecialProductList(out NonePageTotalNum));
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(NonePageTotalNum));
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            // The notice is filled directly from the Config, as on the other list pages.
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成热门产品列表页(排序)
        /// <summary>
        /// 生成热门产品列表页
        /// </summary>
        /// <param name="sortingField">排序字段</param>
        /// <param name="isAsc">是否升序</param>
        /// <returns>页面</returns>
        public static string WriteHotProductFile(string sortingField, bool isAsc)
        {
            // Hot-product list. It uses the same template and step order as the other sorted
            // lists, with GetHotProductList supplying the rows and the count.
            int NonePageTotalNum;
            string temp = ReadTemplate("~/Template/productlist.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());
            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());
            // The sort arguments are passed unchanged, and the out count feeds ReplacePageList on
            // the next line.
            temp = temp.Replace("$misazo_prolist$", HtmlProduct.GetHotProductList(sortingField, isAsc, out NonePageTotalNum));
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(NonePageTotalNum));
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_salerank$", HtmlProduct.GetIndexSaleRank());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成新品列表页(排序)
        /// <summary>
        /// 生成新品列表页
        /// </summary>
        /// <param name="sortingField">排序字段</param>
        /// <param name="isAsc">是否升序</param>
        /// <returns>页面</returns>
        public static string WriteNewProductFile(string sortingField, bool isAsc)
        {
            // New-product list. It uses the same template and sequence as the hot list, with
            // GetNewProductList as the data source.
            int NonePageTotalNum;
            string temp = ReadTemplate("~/Template/productlist.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());
            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());
            // The sorted new-product rows and their total count come from one call.
            temp = temp.Replace("$misazo_prolist$", HtmlProduct.GetNewProductList(sortingField, isAsc, out NonePageTotalNum));
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(NonePageTotalNum));
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_salerank$", HtmlProduct.GetIndexSaleRank());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;

        }
        #endregion

        #region 生成帮助信息模板
        /// <summary>
        /// 生成帮助信息模板
        /// </summary>
        /// <returns>替换过的帮助信息</returns>
        public static string WriteHelpFile()
        {
            // Help index from help.html. The help list comes from HtmlProduct.GetHelpItems and is
            // not paged.
            string temp = ReadTemplate("~/Template/help.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            // The help-type token is cleared to an empty string, so no category label shows on the
            // index.
            temp = temp.Replace("$misazo_helptype$", "");
            // The list markup is inserted as returned.
            temp = temp.Replace("$misazo_helplist$", HtmlProduct.GetHelpItems());
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成导航详细页
        /// <summary>
        /// 生成导航详细页
        /// </summary>
        /// <returns>替换过的导航信息</returns>
        public static string WriteExtraInfoFileDetails()
        {
            // Detail page for one navigation entry. GetNavType supplies the entry whose NavName
            // and Content fill the title and body tokens.
            NavType navType = HtmlContent.GetNavType();

            string temp = ReadTemplate("~/Template/extrainfo.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_salerank$", HtmlProduct.GetIndexSaleRank());
            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());
            // The left column lists the navigation items, built by GetNavItemsLeftColumn.
            temp = temp.Replace("$misazo_navleftcolumn$", HtmlContent.GetNavItemsLeftColumn());
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());
            // NavName and Content are inserted without encoding, so stored content renders as
            // markup. navType must be non-null.
            temp = temp.Replace("$misazo_navtitle$", navType.NavName);
            // The content goes in before the footer pass, so footer tokens written inside stored
            // content are filled too.
            temp = temp.Replace("$misazo_navcontent$", navType.Content);
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成活动详细页
        /// <summary>
        /// 生成活动详细页
        /// </summary>
        /// <returns>替换过的活动信息</returns>
        public static string WriteActivityDetails()
        {
            // Activity detail from activityinfo.html. Like WriteActivityInfoFile it reads the
            // activity from GetUIActivityContent, but this page has dedicated activity tokens and
            // also fills the left help column.
            Activity Activity = HtmlGift.GetUIActivityContent();
            string temp = ReadTemplate("~/Template/activityinfo.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_salerank$", HtmlProduct.GetIndexSaleRank());
            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());
            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());
            // Title and content are read directly, so the activity must be non-null.
            temp = temp.Replace("$misazo_activitytitle$", Activity.Title);
            temp = temp.Replace("$misazo_activitycontent$", Activity.Content);
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            // The help-left column appears only on this page and the help detail page.
            temp = temp.Replace("$misazo_helpleft$", HtmlContent.GetHelpLeft());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成帮助详细页
        /// <summary>
        /// 生成帮助详细页
        /// </summary>
        /// <returns>替换过的帮助信息</returns>
        public static string WriteHelpFileDetails()
        {
            // Single help article. GetHelpItems returns one HelpItems record, which must be
            // non-null; its Title and Content fill the help tokens.
            HelpItems help = HtmlContent.GetHelpItems();
            string temp = ReadTemplate("~/Template/helpinfo.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_salerank$", HtmlProduct.GetIndexSaleRank());
            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());
            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());
            // Title and content are inserted as stored, without encoding.
            temp = temp.Replace("$misazo_helptitle$", help.Title);
            temp = temp.Replace("$misazo_helpcontent$", help.Content);
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_helpleft$", HtmlContent.GetHelpLeft());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成价格中心页
        /// <summary>
        /// 生成价格中心页
        /// </summary>
        /// <returns>替换过的价格中心页</returns>
        public static string WritePriceCenterFile()
        {
            // Price centre page from pricecenter.html. Its body is the price list from
            // HtmlProduct.GetPriceCenter; there is no category select or brand block.
            string temp = ReadTemplate("~/Template/pricecenter.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());
            // The price list is a single unpaged fragment.
            temp = temp.Replace("$misazo_pricelist$", HtmlProduct.GetPriceCenter());
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion  

        #region 生成产品详细页面
        /// <summary>
        /// 生成产品详细页面
        /// </summary>
        /// <returns>商品详细页面</returns>
        public static string WriteProDetailFile()
        {
            // Product detail from prodetail.html. The product's comments are paged, so
            // GetProComment returns a count through NonePageTotalNum for the pager.
            int NonePageTotalNum;
            // The product comes from GetProductDetail and must be non-null, because its fields are
            // read throughout the method.
            Product info = HtmlProduct.GetProductDetail();

            // The template is read after the product is loaded.
            string temp = ReadTemplate("~/Template/prodetail.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());
            // prokeywords and prodescription carry the product's own meta text. They are separate
            // from the site-wide keywords and description tokens filled just above.
            temp = temp.Replace("$misazo_prokeywords$", info.KeyWords);
            temp = temp.Replace("$misazo_prodescription$", info.Description);
            // siteemail is a token only this page fills, with the Config email.
            temp = temp.Replace("$misazo_siteemail$", HtmlContent.GetSiteInfo.Email);
            // A recommended product gets a suffix meaning "premium recommendation" added to its
            // name and a watermark image in the icon slot. Otherwise the name is plain and the
            // icon slot is emptied, so no token text is left on the page.
            if (info.IsRecommended == true)
            {
                temp = temp.Replace("$misazo_proname$", info.ProName + " (精品推荐)");
                temp = temp.Replace("$misazo_recommendicon$", "<img alt=\"\" src=\"images/watermark_best.gif\">");
            }
            else
            {
                temp = temp.Replace("$misazo_proname$", info.ProName);
                temp = temp.Replace("$misazo_recommendicon$", "");
            }

            // When Util.IsMemberLogged is true, an extra list item shows the member's price;
            // otherwise the price-row token is emptied.
            if (Util.IsMemberLogged() == true)
            {
                StringBuilder sb = new StringBuilder();

                sb.Append("<li>\r\n");
                sb.Append("<strong>对您售价</strong>：￥");
                // The member price is the market price times the rank discount from the cookie,
                // divided by 100, shown with two decimals. For a market price of 200 and a
                // discount of 85, 200 * 85 / 100 = 170, shown as 170.00.
                sb.Append(((info.MarketPrice * MisaZoCookie.GetMemberRankDiscount()) / 100).ToString("0.00"));
                sb.Append("元\r\n"); sb.Append("</li>\r\n");
                temp = temp.Replace("$misazo_memberpricerow$", sb.ToString());
            }
            else
            {
                temp = temp.Replace("$misazo_memberpricerow$", "");
            }

            // Small and large picture paths are inserted as stored.
            temp = temp.Replace("$misazo_smallpicpath$", info.SmallPicPath);
            temp = temp.Replace("$misazo_bigpicpath$", info.BigPicPath);
            // The go-to-cart id and the proid token both take the product's AutoId.
            temp = temp.Replace("$misazo_gotocartid$", info.AutoId.ToString());
            // Custom attributes are expanded by SplitCustomAttributes, which needs name:value
            // pairs joined by |.
            temp = temp.Replace("$misazo_costomattributes$", SplitCustomAttributes(info.CostomAttribute));
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_clicknum$", info.ClickNum.ToString());
            temp = temp.Replace("$misazo_costprice$", info.CostPrice.ToString());
            temp = temp.Replace("$misazo_description$", info.Description);
            temp = temp.Replace("$misazo_keywords$", info.KeyWords);
            temp = temp.Replace("$misazo_marketprice$", info.MarketPrice.ToString());
            temp = temp.Replace("$misazo_pointscost$", info.PointsCost.ToString());
            temp = temp.Replace("$misazo_procode$", info.ProCode);
            temp = temp.Replace("$misazo_sellnum$", info.SellNum.ToString());
            temp = temp.Replace("$misazo_proid$", info.AutoId.ToString());
            temp = temp.Replace("$misazo_unit$", info.Unit);
            temp = temp.Replace("$misazo_weight$", info.Weight.ToString());
            temp = temp.Replace("$misazo_pointsdonation$", info.PointsDonation.ToString());
            // Stock is shown as whole units by cutting its text at the first dot, so a stored
            // 12.00 becomes 12. This relies on the text form containing a dot.
            temp = temp.Replace("$misazo_stocknumber$", info.StockNumber.ToString().Substring(0, info.StockNumber.ToString().IndexOf(".")));
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            // Hot products for the detail page come from their own helper, GetProDetailHotPro, not
            // the home-page one.
            temp = temp.Replace("$misazo_hotpro$", HtmlProduct.GetProDetailHotPro());
            // Related products are built from the whole Product record passed to GetRelatingPro.
            temp = temp.Replace("$misazo_relatingpro$", HtmlProduct.GetRelatingPro(info));
            // The comments fragment and its total count come from one call keyed by the product's
            // AutoId.
            temp = temp.Replace("$misazo_remarks$", HtmlContent.GetProComment(info.AutoId, out NonePageTotalNum));
            temp = temp.Replace("$misazo_salerank$", HtmlProduct.GetIndexSaleRank());
            // The pager on this page pages through comments, not products.
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(NonePageTotalNum));
            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());
            // The brand name is looked up from the product's BrandId.
            temp = temp.Replace("$misazo_brandname$", HtmlProduct.GetProBrandName(info.BrandId));
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            // The category name is found by building a Category whose AutoId is the product's
            // ParentId and passing it to Shop.GetCategoryName.
            Category t = new Category();
            t.AutoId = info.ParentId;
            temp = temp.Replace("$misazo_typename$", Shop.GetCategoryName(t));
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            // Only the upper ad slot is filled on this page.
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            // The footer pass follows all product tokens, so footer tokens inside product text are
            // filled too.
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成购物车页
        /// <summary>
        /// 生成购物车页
        /// </summary>
        /// <returns>购物车主页</returns>
        public static string WriteShoppingCartFile()
        {
            // First checkout step, built from shoppingcart.html. The gift activity from
            // GetActivity supplies the name, start and end time, minimum spend and description,
            // and GetGiftList supplies the gifts. The activity must be non-null.
            Activity Activity = HtmlGift.GetActivity();
            string temp = ReadTemplate("~/Template/shoppingcart.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            // These activity fields use default ToString text, so times follow the server culture.
            temp = temp.Replace("$misazo_activityname$", Activity.Title);
            temp = temp.Replace("$misazo_starttime$", Activity.StartTime.ToString());
            temp = temp.Replace("$misazo_endtime$", Activity.EndTime.ToString());
            // The minimum-spend threshold is shown with default decimal text.
            temp = temp.Replace("$misazo_bottomconsumecost$", Activity.BottomConsumeCost.ToString());
            temp = temp.Replace("$misazo_content$", Activity.Content);
            // The gift list is inserted as returned.
            temp = temp.Replace("$misazo_giftlist$", HtmlGift.GetGiftList());
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            // The closing body and html tags are removed from the page here, before the remaining
            // tokens are filled.
            temp = temp.Replace("</body>", "").Replace("</html>", "");
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            // The cart summary is filled after the closing tags are removed.
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成购物车页面(2)
        /// <summary>
        /// 生成购物车页(2)
        /// </summary>
        /// <returns>购物车页面</returns>
        public static string WriteShoppingCartFile2()
        {
            // Second checkout step: payment and delivery choices plus consignee details. The order
            // number from HtmlCart.GetOrderNo fills the order-number token and is also used to
            // fetch the saved OrderInfo.
            OrderInfo info = null;
            Activity Activity = HtmlGift.GetActivity();
            string temp = ReadTemplate("~/Template/shoppingcart2.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_starttime$", Activity.StartTime.ToString());
            temp = temp.Replace("$misazo_endtime$", Activity.EndTime.ToString());
            temp = temp.Replace("$misazo_bottomconsumecost$", Activity.BottomConsumeCost.ToString());
            temp = temp.Replace("$misazo_content$", Activity.Content);
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            // Payment and delivery modes come as radio-button markup from HtmlCart.
            temp = temp.Replace("$misazo_paymode$", HtmlCart.GetPayModeByRadioButton());
            temp = temp.Replace("$misazo_deliverymode$", HtmlCart.GetDeliveryModeByRadioButton());
            // GetOrderNo is called here and again when the order is fetched below.
            temp = temp.Replace("$misazo_orderno$", HtmlCart.GetOrderNo());
            // Cost and weight are shown with two decimals; points and quantity use plain number
            // text.
            temp = temp.Replace("$misazo_orderprice$", HtmlCart.GetTotalCost().ToString("0.00"));
            temp = temp.Replace("$misazo_pointsdonation$", HtmlCart.GetPointsDonation().ToString());
            temp = temp.Replace("$misazo_pronum$", HtmlCart.GetTotalQty().ToString());
            temp = temp.Replace("$misazo_weight$", HtmlCart.GetTotalWeight().ToString("0.00"));
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            // info may be null; the block below checks for that.
            info = HtmlCart.GetOrderInfo(HtmlCart.GetOrderNo());
            // When a saved order exists, its consignee fields fill the tokens ending in r, each
            // HTML-encoded. Without a saved order those tokens stay as literal text.
            if (info != null)
            {
                temp = temp.Replace("$misazo_usernamer$", System.Web.HttpUtility.HtmlEncode(info.ConsigneeName));
                temp = temp.Replace("$misazo_telr$", System.Web.HttpUtility.HtmlEncode(info.Telephone));
                temp = temp.Replace("$misazo_addressr$", System.Web.HttpUtility.HtmlEncode(info.Address));
                temp = temp.Replace("$misazo_zipcoder$", System.Web.HttpUtility.HtmlEncode(info.ZipCode));
                temp = temp.Replace("$misazo_emailr$", System.Web.HttpUtility.HtmlEncode(info.Email));
            }
            Member mm = HtmlUser.GetMemberInfo();
            // Member contact fields fill the plain tokens, HTML-encoded. These lines run before
            // ReplaceFootInfo, which also fills address and email with the site's own values. So
            // when GetMemberInfo returns null, those two slots show the shop's address and email.
            if (mm != null)
            {
                temp = temp.Replace("$misazo_username$", System.Web.HttpUtility.HtmlEncode(mm.FullName));
                temp = temp.Replace("$misazo_tel$", System.Web.HttpUtility.HtmlEncode(mm.Telephone));
                temp = temp.Replace("$misazo_address$", System.Web.HttpUtility.HtmlEncode(mm.Address));
                temp = temp.Replace("$misazo_zipcode$", System.Web.HttpUtility.HtmlEncode(mm.ZipCode));
                temp = temp.Replace("$misazo_email$", System.Web.HttpUtility.HtmlEncode(mm.Email));
            }
            // The closing body and html tags are removed, as on the first cart step.
            temp = temp.Replace("</body>", "").Replace("</html>", "");
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成购物车页3
        /// <summary>
        /// 生成购物车页3
        /// </summary>
        /// <returns>最终购物车页</returns>
        public static string WriteShoppingCartFile3()
        {
            // Final checkout review from shoppingcart3.html. DeliveryFee and goodsFee stay 0
            // unless a saved order is found.
            decimal DeliveryFee = 0;
            decimal goodsFee = 0;

            OrderInfo info = null;
            // The gift activity is required here as well, because its fields are read directly.
            Activity Activity = HtmlGift.GetActivity();
            string temp = ReadTemplate("~/Template/shoppingcart3.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_activityname$", Activity.Title);
            temp = temp.Replace("$misazo_starttime$", Activity.StartTime.ToString());
            temp = temp.Replace("$misazo_endtime$", Activity.EndTime.ToString());
            temp = temp.Replace("$misazo_bottomconsumecost$", Activity.BottomConsumeCost.ToString());
            temp = temp.Replace("$misazo_content$", Activity.Content);
            temp = temp.Replace("$misazo_giftlist$", HtmlGift.GetGiftList());
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_orderno$", HtmlCart.GetOrderNo());
            temp = temp.Replace("$misazo_orderprice$", HtmlCart.GetTotalCost().ToString("0.00"));
            temp = temp.Replace("$misazo_pointsdonation$", HtmlCart.GetPointsDonation().ToString());
            temp = temp.Replace("$misazo_pronum$", HtmlCart.GetTotalQty().ToString());
            temp = temp.Replace("$misazo_weight$", HtmlCart.GetTotalWeight().ToString("0.00"));
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            // The saved order is fetched by the current cart order number.
            info = HtmlCart.GetOrderInfo(HtmlCart.GetOrderNo());

            // All delivery, payment and total tokens are filled only inside this block. Without an
            // order they stay as text.
            if (info != null)
            {
                temp = temp.Replace("$misazo_usernamer$", System.Web.HttpUtility.HtmlEncode(info.ConsigneeName));
                temp = temp.Replace("$misazo_telr$", System.Web.HttpUtility.HtmlEncode(info.Telephone));
                temp = temp.Replace("$misazo_addressr$", System.Web.HttpUtility.HtmlEncode(info.Address));
                temp = temp.Replace("$misazo_zipcoder$", System.Web.HttpUtility.HtmlEncode(info.ZipCode));
                temp = temp.Replace("$misazo_emailr$", System.Web.HttpUtility.HtmlEncode(info.Email));
                // The delivery mode name comes from a DeliveryMode whose AutoId is the order's
                // ShipingModeId, read from a second GetOrderInfo call.
                DeliveryMode s = new DeliveryMode();
                s.AutoId = HtmlCart.GetOrderInfo(HtmlCart.GetOrderNo()).ShipingModeId;
                temp = temp.Replace("$misazo_deliverymodename$", Shop.GetDeliveryModeNameByAutoId(s));
                // The fee is computed from the order's shipping mode, the cart's total weight and
                // its total cost. The grand total is goods plus delivery, for example 150.00 +
                // 12.50 = 162.50.
                DeliveryFee = HtmlCart.GetDeliveryFee(info.ShipingModeId, HtmlCart.GetTotalWeight(), HtmlCart.GetTotalCost());
                goodsFee = HtmlCart.GetTotalCost();//货物总价
                temp = temp.Replace("$misazo_deliveryfee$", DeliveryFee.ToString("0.00"));
                temp = temp.Replace("$misazo_paymodename$", HtmlContent.GetOrderPayModeName(HtmlCart.GetOrderNo()));
                // The total is formatted with two decimals after the addition, so no rounding
                // happens before it.
                temp = temp.Replace("$misazo_totalprice$", (goodsFee + DeliveryFee).ToString("0.00"));
            }
            // Member fields fill the plain contact tokens before the footer pass, as on the second
            // step.
            Member mm = HtmlUser.GetMemberInfo();
            if (mm != null)
            {
                temp = temp.Replace("$misazo_username$", System.Web.HttpUtility.HtmlEncode(mm.FullName));
                temp = temp.Replace("$misazo_tel$", System.Web.HttpUtility.HtmlEncode(mm.Telephone));
                temp = temp.Replace("$misazo_address$", System.Web.HttpUtility.HtmlEncode(mm.Address));
                temp = temp.Replace("$misazo_zipcode$", System.Web.HttpUtility.HtmlEncode(mm.ZipCode));
                temp = temp.Replace("$misazo_email$", System.Web.HttpUtility.HtmlEncode(mm.Email));
            }
            // The final cart table from FinalShowShoppingCart fills the cartinfo token.
            temp = temp.Replace("$misazo_cartinfo$", HtmlCart.FinalShowShoppingCart());

            // The closing tags are removed after the cart table is in place.
            temp = temp.Replace("</body>", "").Replace("</html>", "");
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成支付成功提交页面
        /// <summary>
        /// 生成支付成功提交页面
        /// </summary>
        /// <returns>页面</returns>
        public static string WriteFlowDoneFile()
        {
            // Order-placed page from flowdone.html. Every order token, including the payment
            // button from WritePaySubmitButton, is filled only when GetOrderInfo finds the order.
            OrderInfo info = null;
            string temp = ReadTemplate("~/Template/flowdone.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            // The order is looked up by the cart's current order number.
            info = HtmlCart.GetOrderInfo(HtmlCart.GetOrderNo());
            if (info != null)
            {
                // Here the price token shows the stored TotalCost with two decimals, not a
                // recomputed cart total.
                temp = temp.Replace("$misazo_orderno$", info.OrderId);
                temp = temp.Replace("$misazo_orderprice$", info.TotalCost.ToString("0.00"));
                DeliveryMode s = new DeliveryMode();
                s.AutoId = info.ShipingModeId;
                temp = temp.Replace("$misazo_deliverymodename$", Shop.GetDeliveryModeNameByAutoId(s));
                temp = temp.Replace("$misazo_paymodename$", HtmlContent.GetOrderPayModeName(info.OrderId));
                // WritePaySubmitButton receives the whole order record.
                temp = temp.Replace("$misazo_paysubmit$", HtmlCart.WritePaySubmitButton(info));
            }
            Member mm = HtmlUser.GetMemberInfo();
            // The closing tags are removed before the shared tokens are filled.
            temp = temp.Replace("</body>", "").Replace("</html>", "");
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成订单概要页
        /// <summary>
        /// 生成订单概要页
        /// </summary>
        /// <returns>订单概要页</returns>
        public static string WriteOrderSummaryFile()
        {
            // Summary of a member's order from ordersummary.html. The delivery fee is read from
            // the stored order rather than recomputed as on the third cart step.
            decimal DeliveryFee = 0;

            // The order comes from HtmlUser.GetMemberOrderInfo. When it is null, every order token
            // stays as literal text.
            OrderInfo info = HtmlUser.GetMemberOrderInfo();
            string temp = ReadTemplate("~/Template/ordersummary.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            // The Navigation token is filled from HtmlContent.NavText on the member pages.
            temp = temp.Replace("$misazo_Navigation$", HtmlContent.NavText());
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            // The order block fills price, status, payment state, product list, delivery and
            // contact tokens together.
            if (info != null)
            {
                temp = temp.Replace("$misazo_orderno$", info.OrderId);
                // The price token shows the stored GoodsFee, while the total further down shows
                // the stored TotalCost.
                temp = temp.Replace("$misazo_orderprice$", info.GoodsFee.ToString("0.00"));
                temp = temp.Replace("$misazo_orderstatus$", Shop.GetStatusName(info.OrderStatusId));
                // PaidFlag maps to Chinese text for "paid" or "unpaid".
                temp = temp.Replace("$misazo_paystatus$", (info.PaidFlag == true) ? "已付款" : "未付款");
                // The product lines come from GetOrderProList, keyed by the order id.
                temp = temp.Replace("$misazo_orderprolist$", HtmlContent.GetOrderProList(info.OrderId));
                temp = temp.Replace("$misazo_pointsdonation$", info.PointsDonation.ToString());
                DeliveryMode s = new DeliveryMode();
                s.AutoId = info.ShipingModeId;
                temp = temp.Replace("$misazo_deliverymodename$", Shop.GetDeliveryModeNameByAutoId(s));
                // The stored delivery fee is formatted with two decimals.
                DeliveryFee = info.DeliveryFee;
                temp = temp.Replace("$misazo_deliveryfee$", DeliveryFee.ToString("0.00"));
                temp = temp.Replace("$misazo_paymodename$", HtmlContent.GetOrderPayModeName(info.OrderId));
                // The total is the stored TotalCost, not goods plus fee added here.
                temp = temp.Replace("$misazo_totalprice$", info.TotalCost.ToString("0.00"));
                // Consignee fields are HTML-encoded and fill the address and email slots before
                // the footer pass can.
                temp = temp.Replace("$misazo_username$", System.Web.HttpUtility.HtmlEncode(info.ConsigneeName));
                temp = temp.Replace("$misazo_tel$", System.Web.HttpUtility.HtmlEncode(info.Telephone));
                temp = temp.Replace("$misazo_address$", System.Web.HttpUtility.HtmlEncode(info.Address));
                temp = temp.Replace("$misazo_zipcode$", System.Web.HttpUtility.HtmlEncode(info.ZipCode));
                temp = temp.Replace("$misazo_email$", System.Web.HttpUtility.HtmlEncode(info.Email));
                temp = temp.Replace("$misazo_cellphone$", System.Web.HttpUtility.HtmlEncode(info.CellPhone));
            }
            temp = temp.Replace("</body>", "").Replace("</html>", "");
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成以文章为主页面(只有概要页的文章分类)
        /// <summary>
        /// 生成以文章为主页面(只有概要页的文章分类)
        /// </summary>
        /// <param name="typeName">文章类型名称</param>
        /// <param name="listTag">列表标签</param>
        /// <param name="templateFilePath">模板路径</param>
        /// <returns>文章列表</returns>
        public static string WriteArticleList(string typeName, string listTag, string templateFilePath)
        {
            // Generic article list. The caller picks the template path, the token to fill and the
            // article type. GetArticleListByTypeName returns that type's list for the listTag
            // slot, and its count sizes the pager.
            int NonePageTotalNum;

            // The template path comes from the caller and is resolved by MapPath like the fixed
            // ones.
            string temp = ReadTemplate(templateFilePath);

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());
            // listTag is used as a literal token, so it must match the template exactly, case
            // included.
            temp = temp.Replace(listTag, HtmlContent.GetArticleListByTypeName(typeName, out NonePageTotalNum));
            // The pager uses the article count just returned.
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(NonePageTotalNum));
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成公告列表
        /// <summary>
        /// 生成公告列表
        /// </summary>
        /// <returns>公告列表</returns>
        public static string WriteNewsListFile()
        {
            // Announcement list from newslist.html. GetNews returns the list and its total count
            // for the pager.
            int NonePageTotalNum;
            string temp = ReadTemplate("~/Template/newslist.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());
            // The count assigned here is read two lines below.
            temp = temp.Replace("$misazo_newslist$", HtmlContent.GetNews(out NonePageTotalNum));
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(NonePageTotalNum));
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成公告信息
        /// <summary>
        /// 生成公告信息
        /// </summary>
        /// <returns>公告信息</returns>
        public static string WriteNewsInfoFile()
        {
            // Announcement detail from newsdetails.html. GetNewsInfo must return a record, because
            // its fields are read directly.
            News news = HtmlContent.GetNewsInfo();
            string temp = ReadTemplate("~/Template/newsdetails.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_salerank$", HtmlProduct.GetIndexSaleRank());
            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());
            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());
            // Title and content are inserted as stored.
            temp = temp.Replace("$misazo_newstitle$", news.Title);
            temp = temp.Replace("$misazo_newscontent$", news.Content);
            // The adding time and view count use default ToString text.
            temp = temp.Replace("$misazo_newstime$", news.AddingTime.ToString());
            temp = temp.Replace("$misazo_viewnum$", news.ViewNumber.ToString());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            // Publisher and origin come from the stored announcement, unlike the activity page,
            // which fills them itself.
            temp = temp.Replace("$misazo_publisher$", news.Publisher);
            temp = temp.Replace("$misazo_origin$", news.Origin);
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成文章信息(药物和医疗)
        /// <summary>
        /// 生成文章信息(药物和医疗)
        /// </summary>
        /// <param name="typeName">文章类型名称</param>
        /// <param name="templateFilePath">模板路径</param>
        /// <returns></returns>
        public static string WriteArticleInfoFile(string typeName,string templateFilePath,string drugTitleTag,string biddingTileTag,string drugContentTag,string biddingContentTag)
        {
            // Article detail for two families of articles sharing one method. The caller passes
            // the template and two sets of tokens, and GetArticle supplies the record, which must
            // be non-null.
            Article Article = HtmlContent.GetArticle();
            string temp = ReadTemplate(templateFilePath);

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());
            // typeName is compared ordinally with the name meaning "medicine handbook". A match
            // selects the drug tokens, anything else the bidding tokens. typeName must be
            // non-null.
            if (typeName.Equals("医药宝典"))
            {
                temp = temp.Replace(drugTitleTag, Article.Title);
                // The adding time uses a fixed year-month-day pattern with dashes.
                temp = temp.Replace("$misazo_addingtime$", Article.AddingTime.ToString("yyyy-MM-dd"));
                temp = temp.Replace(drugContentTag, Article.Content);
            }
            else
            {
                // The bidding branch fills the same date token, so both families share it.
                temp = temp.Replace(biddingTileTag, Article.Title);
                temp = temp.Replace("$misazo_addingtime$", Article.AddingTime.ToString("yyyy-MM-dd"));
                temp = temp.Replace(biddingContentTag, Article.Content);
            }
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            // The page ends after the footer pass, with no ads, notice or powered-link step.
            temp = ReplaceFootInfo(temp);
            return temp;
        }
        #endregion

        #region 使用模板生成会员登录页面
        /// <summary>
        /// 使用模板生成会员登录页面
        /// </summary>
        /// <returns>会员登录页面</returns>
        public static string WriteUserLoginFile()
        {

            // Login page. The current request URL fills returnurl, HTML-encoded so characters such
            // as & and quotes stay inside the attribute.
            string temp = ReadTemplate("~/Template/userlogin.html");
            // Request.Url.ToString gives the full absolute URL, including the query string.
            temp = temp.Replace("$misazo_returnurl$", System.Web.HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.Url.ToString()));
            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            // The closing tags are removed after all tokens are filled and just before the
            // powered-link step.
            temp = temp.Replace("</body>", "").Replace("</html>", "");
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion
        #region 拆分自定义属性
        /// <summary>
        /// 拆分自定义属性
        /// </summary>
        /// <param name="attributes">属性列表</param>
        /// <returns>自定义属性信息</returns>
        public static string SplitCustomAttributes(string attributes)
        {
            // Turns name:value pairs separated by | into list items. Color:Red|Size:L yields two
            // items. Each holds a span with the fbold class containing the name and a full-width
            // colon, then the value, and ends with a line break. Empty input returns the empty
            // string.
            string CusAttributes = string.Empty;

            StringBuilder sb = new StringBuilder();

            // attributes must be non-null, because its Length is read first.
            if (attributes.Length > 0)
            {
                // The string is split again on every pass. The loop runs once for each |-separated
                // segment.
                for (int i = 0; i < attributes.Split('|').Length; i++)
                {
                    // Only the first two colon-separated parts are used, so a:b:c shows name a and
                    // value b.
                    sb.Append("<li><span class=\"fbold\">" + attributes.Split('|')[i].Split(':')[0] + "：");
                    // Every segment needs a colon, because the second part is read by index. That
                    // includes the empty segment produced by a trailing |.
                    sb.Append("</span>" + attributes.Split('|')[i].Split(':')[1] + "</li>\r\n");
                }

                // Names and values go out as stored, without encoding.
                return sb.ToString();
            }
            else
            {
                // Returned for empty input.
                return CusAttributes;
            }
        }
        #endregion

        #region 生成找回密码页面
        /// <summary>
        /// 生成找回密码页面
        /// </summary>
        /// <returns>找回密码页面</returns>
        public static string WriteFindBackPwdInfo()
        {

            // Password recovery page from FindPassword.html. It has only the shared tokens and no
            // page-specific data.
            string temp = ReadTemplate("~/Template/FindPassword.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成会员详细信息页面
        /// <summary>
        /// 生成会员详细信息页面
        /// </summary>
        /// <returns>替换后的字符串</returns>
        public static string WriteMemberInfo()
        {
            // Member profile form from userinfo.html. The member from GetMemberInfo replaces the
            // new Member created just before, so it must be non-null.
            Member ms = new Member();
             // Its text fields must also be non-null, because each is read through ToString before
             // encoding.
             ms = HtmlUser.GetMemberInfo();

            // userinfo.html is shared with WriteUserInfoFile, which leaves these member tokens
            // unfilled.
            string temp = ReadTemplate("~/Template/userinfo.html");


            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            // Navigation comes from NavText, as on other member pages.
            temp = temp.Replace("$misazo_Navigation$", HtmlContent.NavText());
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            // MemberId is inserted without encoding.
            temp = temp.Replace("$misazo_memberId$", ms.MemberId.ToString());
            // The password and hint-answer slots are always set to empty strings, so the form
            // shows neither value, while the hint question is shown.
            temp = temp.Replace("$misazo_Password$", string.Empty);
            temp = temp.Replace("$misazo_PwdHint$", System.Web.HttpUtility.HtmlEncode(ms.PwdHint.ToString()));
            temp = temp.Replace("$misazo_PwdHintAnswer$", string.Empty);
            // Contact and company fields are HTML-encoded one by one.
            temp = temp.Replace("$misazo_Email$", System.Web.HttpUtility.HtmlEncode(ms.Email.ToString()));
            temp = temp.Replace("$misazo_FullName$", System.Web.HttpUtility.HtmlEncode(ms.FullName.ToString()));
            // BirthDay uses default DateTime text and is not encoded.
            temp = temp.Replace("$misazo_BirthDay$", ms.BirthDay.ToString());
            temp = temp.Replace("$misazo_Introduction$", System.Web.HttpUtility.HtmlEncode(ms.Introduction.ToString()));
            temp = temp.Replace("$misazo_QQ$", System.Web.HttpUtility.HtmlEncode(ms.QQ.ToString()));
            temp = temp.Replace("$misazo_Msn$", System.Web.HttpUtility.HtmlEncode(ms.Msn.ToString()));
            temp = temp.Replace("$misazo_Telephone$", System.Web.HttpUtility.HtmlEncode(ms.Telephone.ToString()));
            temp = temp.Replace("$misazo_CellPhone$", System.Web.HttpUtility.HtmlEncode(ms.CellPhone.ToString()));
            temp = temp.Replace("$misazo_ZipCode$", System.Web.HttpUtility.HtmlEncode(ms.ZipCode.ToString()));
            temp = temp.Replace("$misazo_Address$", System.Web.HttpUtility.HtmlEncode(ms.Address.ToString()));
            temp = temp.Replace("$misazo_OtherContactMethod$", System.Web.HttpUtility.HtmlEncode(ms.OtherContactMethod.ToString()));
            temp = temp.Replace("$misazo_CompanyName$", System.Web.HttpUtility.HtmlEncode(ms.CompanyName.ToString()));
            temp = temp.Replace("$misazo_FirmContactMethod$", System.Web.HttpUtility.HtmlEncode(ms.FirmContactMethod.ToString()));
            temp = temp.Replace("$misazo_Fax$", System.Web.HttpUtility.HtmlEncode(ms.Fax.ToString()));
            temp = temp.Replace("$misazo_FirmIntroduction$", System.Web.HttpUtility.HtmlEncode(ms.FirmIntroduction.ToString()));  
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 使用模板生成会员注册页面
        /// <summary>
        /// 使用模板生成会员注册页面
        /// </summary>
        /// <returns>会员注册页面</returns>
        public static string WriteUserRegFile()
        {
            // Registration page from userreg.html. It has only the shared tokens.
            string temp = ReadTemplate("~/Template/userreg.html");
            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成会员详细信息页面
        /// <summary>
        /// 生成会员详细信息页面
        /// </summary>
        /// <returns>替换后的字符串</returns>
        public static string WriteUserInfoFile()
        {
            // Uses the same userinfo.html as WriteMemberInfo but fills only the shared tokens, so
            // profile tokens stay as literal text.
            string temp = ReadTemplate("~/Template/userinfo.html");
            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 使用模板生成会员详细信息页面
        /// <summary>
        /// 使用模板生成会员详细信息页面
        /// </summary>
        /// <returns>会员详细信息页面</returns>
        public static string WriteUserWelcomeFile()
        {
            
            // Member welcome page from userwelcome.html. It has only the shared tokens.
            string temp = ReadTemplate("~/Template/userwelcome.html");
            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成订单详细信息页面
        /// <summary>
        /// 生成订单详细信息页面
        /// </summary>
        /// <returns>订单详细信息页面</returns>
        public static string WriteUserOrderInfoFile()
        {
            // Order detail for the member from userorderinfo.html. GetMemberOrderInfo must return
            // an order, because its fields are read without a check.
            OrderInfo info = HtmlUser.GetMemberOrderInfo();
            string temp = ReadTemplate("~/Template/userorderinfo.html");
            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());
            // The order lines come from HtmlUser.GetMemberOrderDetail, a separate call from the
            // one that fetched info.
            temp = temp.Replace("$misazo_orderdetail$", HtmlUser.GetMemberOrderDetail());
            // The order id is inserted as stored.
            temp = temp.Replace("$misazo_orderno$", info.OrderId);
            temp = temp.Replace("$misazo_Navigation$", HtmlContent.NavText());
            temp = temp.Replace("$misazo_totalcost$", info.TotalCost.ToString());
            temp = temp.Replace("$misazo_receivesum$", info.ReceiveSum.ToString());
            temp = temp.Replace("$misazo_memberremarks$", System.Web.HttpUtility.HtmlEncode(info.MemberRemarks));
            // paymodename receives the numeric PayModeId and orderstatus the numeric status id,
            // not names.
            temp = temp.Replace("$misazo_paymodename$", info.PayModeId.ToString());
            temp = temp.Replace("$misazo_orderstatus$", info.OrderStatusId.ToString());
            // Boolean fields print as True or False.
            temp = temp.Replace("$misazo_iscanceled$", info.IsCanceled.ToString());
            temp = temp.Replace("$misazo_deliverytime$", info.DeliveryTime.ToString());
            // Contact fields fill address, zipcode, fax and email before the footer pass, so they
            // show the order's values rather than the shop's.
            temp = temp.Replace("$misazo_consigneename$", System.Web.HttpUtility.HtmlEncode(info.ConsigneeName));
            temp = temp.Replace("$misazo_address$", System.Web.HttpUtility.HtmlEncode(info.Address));
            temp = temp.Replace("$misazo_zipcode$", System.Web.HttpUtility.HtmlEncode(info.ZipCode));
            temp = temp.Replace("$misazo_telephone$", System.Web.HttpUtility.HtmlEncode(info.Telephone));
            temp = temp.Replace("$misazo_cellphone$", System.Web.HttpUtility.HtmlEncode(info.CellPhone));
            temp = temp.Replace("$misazo_fax$", System.Web.HttpUtility.HtmlEncode(info.Fax));
            temp = temp.Replace("$misazo_email$", System.Web.HttpUtility.HtmlEncode(info.Email));
            // The adding-time slot shows AlteringTime.
            temp = temp.Replace("$misazo_addingtime$", info.AlteringTime.ToString());
            temp = temp.Replace("$misazo_backremarks$", info.BackRemarks);
            temp = temp.Replace("$misazo_expressbillcode$", info.ExpressBillCode);
            temp = temp.Replace("$misazo_paidflag$", info.PaidFlag.ToString());
            temp = temp.Replace("$misazo_ispaybycard$", info.IsPayByCard.ToString());
            temp = temp.Replace("$misazo_relatingcoupons$", info.RelatingCoupons);
            // Points donated and the PointHandled flag use default ToString text.
            temp = temp.Replace("$misazo_pointsdonation$", info.PointsDonation.ToString());
            temp = temp.Replace("$misazo_pointhandled$", info.PointHandled.ToString());
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp); 
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成会员订单列表页面
        /// <summary>
        /// 生成会员订单列表页面
        /// </summary>
        /// <returns>会员订单列表页面</returns>
        public static string WriteUserOrderListFile()
        {
            // Member order list from userorderlist.html. GetMemberOrderList returns the list and
            // the count for the pager.
            int NonePageTotalNum;
            string temp = ReadTemplate("~/Template/userorderlist.html");
            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_Navigation$", HtmlContent.NavText());
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());
            // The order list has to be filled before the pager line, which reads the count.
            temp = temp.Replace("$misazo_orderlist$", HtmlUser.GetMemberOrderList(out NonePageTotalNum));
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(NonePageTotalNum));
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成收货地址
        /// <summary>
        /// 生成收货地址
        /// </summary>
        /// <returns>收货地址</returns>
        public static string WriteShipppingAddressFile()
        {
            // Address choice at checkout from shippingaddress.html. The member's address record m
            // from GetMemberAddressList must be non-null, because its fields are read directly.
            string SendType = string.Empty;
            // m supplies the form fields, while cart totals come from HtmlCart.
            AddressList m =  HtmlUser.GetMemberAddressList();
            string temp = ReadTemplate("~/Template/shippingaddress.html");
            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            // The order number is the cart's current one.
            temp = temp.Replace("$misazo_orderno$", HtmlCart.GetOrderNo());
            // The order price uses default decimal text here, not the two-decimal format of the
            // cart pages.
            temp = temp.Replace("$misazo_orderprice$", HtmlCart.GetTotalCost().ToString());
            temp = temp.Replace("$misazo_pointsdonation$", HtmlCart.GetPointsDonation().ToString());
            // The quantity comes from GetOrderProTotalNum as a string.
            temp = temp.Replace("$misazo_pronum$", HtmlCart.GetOrderProTotalNum());
            temp = temp.Replace("$misazo_paymode$", HtmlCart.GetPayModeByRadioButton());
            temp = temp.Replace("$misazo_deliverymode$", HtmlCart.GetDeliveryModeByRadioButton());
            // The address option list is built without an area argument, unlike the edit page.
            temp = temp.Replace("$misazo_addressoption$", HtmlUser.GetMemberAddressOption());
            // Address, email and postcode are filled from m before the footer pass, which would
            // otherwise give them the shop's own values.
            temp = temp.Replace("$misazo_address$", System.Web.HttpUtility.HtmlEncode(m.Address));
            // Consignee is read through ToString, so it must be non-null.
            temp = temp.Replace("$misazo_username$", System.Web.HttpUtility.HtmlEncode(m.Consignee.ToString()));
            temp = temp.Replace("$misazo_email$", System.Web.HttpUtility.HtmlEncode(m.Email));
            temp = temp.Replace("$misazo_tellphone$", System.Web.HttpUtility.HtmlEncode(m.Tel));
            temp = temp.Replace("$misazo_postcode$", System.Web.HttpUtility.HtmlEncode(m.ZipCode));
            temp = temp.Replace("$misazo_cellphone$", System.Web.HttpUtility.HtmlEncode(m.CellPhone));
            temp = temp.Replace("$misazo_fax$", System.Web.HttpUtility.HtmlEncode(m.Fax));
            temp = temp.Replace("$misazo_remarks$", System.Web.HttpUtility.HtmlEncode(m.Remarks));

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            // The member's saved addresses are listed from GetMemberAddressListStr.
            temp = temp.Replace("$misazo_addresslist$", HtmlUser.GetMemberAddressListStr());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            // The final cart table is shown on this page too.
            temp = temp.Replace("$misazo_cartinfo$", HtmlCart.FinalShowShoppingCart());
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成会员取货劵页面
        /// <summary>
        /// 生成会员取货劵页面
        /// </summary>
        /// <returns>会员取货劵页面</returns>
        public static string WriteUserCouponFile()
        {
            // Member coupon list from usercoupon.html. GetMemberCoupon returns the list and the
            // count for the pager.
            int NonePageTotalNum;
            string temp = ReadTemplate("~/Template/usercoupon.html");
            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            // The coupon count assigned here feeds the pager on the next line.
            temp = temp.Replace("$misazo_couponlist$", HtmlUser.GetMemberCoupon(out NonePageTotalNum));
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(NonePageTotalNum));
            temp = temp.Replace("$misazo_Navigation$", HtmlContent.NavText());
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }else{
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成会员地址簿页面
        /// <summary>
        /// 生成会员地址簿页面
        /// </summary>
        /// <returns>会员地址簿页面</returns>
        public static string WriteUserAddressFile()
        {
            // Address book page from useraddress.html. m must be non-null and fills the form
            // fields.
            int NonePageTotalNum;
            AddressList m = HtmlUser.GetMemberAddressList();
            string temp = ReadTemplate("~/Template/useraddress.html");
            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            // The address options are built without a selected area.
            temp = temp.Replace("$misazo_addressoption$", HtmlUser.GetMemberAddressOption());
            // Form fields are HTML-encoded one by one.
            temp = temp.Replace("$misazo_consignee$", System.Web.HttpUtility.HtmlEncode(m.Consignee));
            temp = temp.Replace("$misazo_Navigation$", HtmlContent.NavText());
            temp = temp.Replace("$misazo_zipcode$", System.Web.HttpUtility.HtmlEncode(m.ZipCode));
            temp = temp.Replace("$misazo_cellphone$", System.Web.HttpUtility.HtmlEncode(m.CellPhone));
            // The couponlist token here receives the GetAddList output, and its count feeds the
            // pager.
            temp = temp.Replace("$misazo_couponlist$", HtmlUser.GetAddList(out NonePageTotalNum));
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(NonePageTotalNum));
            temp = temp.Replace("$misazo_fax$", System.Web.HttpUtility.HtmlEncode(m.Fax));
            temp = temp.Replace("$misazo_tel$", System.Web.HttpUtility.HtmlEncode(m.Tel));
            temp = temp.Replace("$misazo_address$", System.Web.HttpUtility.HtmlEncode(m.Address));
            temp = temp.Replace("$misazo_email$", System.Web.HttpUtility.HtmlEncode(m.Email));
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成会员编辑收货地址页面
        /// <summary>
        /// 生成会员编辑收货地址页面
        /// </summary>
        /// <returns>会员编辑收货地址页面</returns>
        public static string WriteUpdateUserAddressFile()
        {
            // Address edit form, read from Demo.html.
            int NonePageTotalNum;
            AddressList m = HtmlUser.GetMemberAddressList();
            // m is the address being edited and must be non-null.
            string temp = ReadTemplate("~/Template/Demo.html");
            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            // The option list is built with m.DeliveryAreaId passed in.
            temp = temp.Replace("$misazo_addressoption$", HtmlUser.GetMemberAddressOption(m.DeliveryAreaId));
            temp = temp.Replace("$misazo_consignee$", System.Web.HttpUtility.HtmlEncode(m.Consignee));
            // The autoid token carries m.AutoId.
            temp = temp.Replace("$misazo_autoid$", m.AutoId.ToString());
            temp = temp.Replace("$misazo_Navigation$", HtmlContent.NavText());
            temp = temp.Replace("$misazo_zipcode$", System.Web.HttpUtility.HtmlEncode(m.ZipCode));
            temp = temp.Replace("$misazo_cellphone$", System.Web.HttpUtility.HtmlEncode(m.CellPhone));
            temp = temp.Replace("$misazo_couponlist$", HtmlUser.GetAddList(out NonePageTotalNum));
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(NonePageTotalNum));
            temp = temp.Replace("$misazo_fax$", System.Web.HttpUtility.HtmlEncode(m.Fax));
            temp = temp.Replace("$misazo_tel$", System.Web.HttpUtility.HtmlEncode(m.Tel));
            temp = temp.Replace("$misazo_address$", System.Web.HttpUtility.HtmlEncode(m.Address));
            temp = temp.Replace("$misazo_email$", System.Web.HttpUtility.HtmlEncode(m.Email));
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion    

        #region 生成缺货项登记页面
        /// <summary>
        /// 生成缺货项登记页面
        /// </summary>
        /// <returns>缺货项登记页面</returns>
        public static string WriteUserItemShortageFile()
        {
            // Out-of-stock registration page from useritemshortage.html.
            int NonePageTotalNum;
            string temp = ReadTemplate("~/Template/useritemshortage.html");
            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            // GetMemberItemShortage returns the list and the count for the pager.
            temp = temp.Replace("$misazo_itemshortage$", HtmlUser.GetMemberItemShortage(out NonePageTotalNum));
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(NonePageTotalNum));
            temp = temp.Replace("$misazo_Navigation$", HtmlContent.NavText());
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion  
     
        #region 生成短信留言页面
        /// <summary>
        /// 生成短信留言页面
        /// </summary>
        /// <returns>短信留言页面</returns>
        public static string WriteUserMessageFile()
        {
            // Member message page from usermessage.html.
            int NonePageTotalNum;
            string temp = ReadTemplate("~/Template/usermessage.html");
            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            // GetMemberMessage returns the messages and their count, which is read two lines later
            // by the pager.
            temp = temp.Replace("$misazo_message$", HtmlUser.GetMemberMessage(out NonePageTotalNum));
            temp = temp.Replace("$misazo_Navigation$", HtmlContent.NavText());
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(NonePageTotalNum));
            // The message-type list comes from HtmlUser.GetMessageType.
            temp = temp.Replace("$misazo_messagetype$", HtmlUser.GetMessageType());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion
      
        #region 生成商品评论页面
        /// <summary>
        /// 生成商品评论页面
        /// </summary>
        /// <returns>商品评论页面</returns>
        public static string WriteUserProCommentFile()
        {
            // Member product-comment page from userprocomment.html.
            int NonePageTotalNum;
            string temp = ReadTemplate("~/Template/userprocomment.html");
            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            // The comment list and its count come from GetUserProCommend.
            temp = temp.Replace("$misazo_procomment$", HtmlUser.GetUserProCommend(out NonePageTotalNum));
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(NonePageTotalNum));
            temp = temp.Replace("$misazo_Navigation$", HtmlContent.NavText());
            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion
    
        #region 生成会员支付记录页面
        /// <summary>
        /// 生成会员支付记录页面
        /// </summary>
        /// <returns>会员支付记录页面</returns>
        public static string WriteUserPayRecordFile()
        {
            // Member payment-record page from userpayrecord.html.
            int NonePageTotalNum;
            string temp = ReadTemplate("~/Template/userpayrecord.html");
            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());
            // GetMemberPayRecord returns the records and the count for the pager.
            temp = temp.Replace("$misazo_userpayrecord$", HtmlUser.GetMemberPayRecord(out NonePageTotalNum));
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(NonePageTotalNum));
            temp = temp.Replace("$misazo_Navigation$", HtmlContent.NavText());
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成会员收藏页面
        /// <summary>
        /// 生成会员收藏页面
        /// </summary>
        /// <returns>会员收藏页面</returns>
        public static string WriteUserCollectionFile()
        {
            // Member favourites page from usercollection.html.
            int NonePageTotalNum;
            string temp = ReadTemplate("~/Template/usercollection.html");
            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());
            // The collection list comes from HtmlProduct.GetMemberCollection, together with its
            // count.
            temp = temp.Replace("$misazo_collection$", HtmlProduct.GetMemberCollection(out NonePageTotalNum));
            temp = temp.Replace("$misazo_Navigation$", HtmlContent.NavText());
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(NonePageTotalNum));
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成网上支付提交页面
        /// <summary>
        /// 生成网上支付提交页面
        /// </summary>
        /// <returns>网上支付提交页面</returns>
        public static string WritePayFile()
        {
            // Online payment page from pay.html. The order from HtmlPay.GetPayList must be
            // non-null.
            OrderInfo o = HtmlPay.GetPayList();
            string temp = ReadTemplate("~/Template/pay.html");
            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
            temp = temp.Replace("$misazo_author$", "MisaZo Team");
            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
            // The order id is inserted as stored.
            temp = temp.Replace("$misazo_orderno$", o.OrderId);
            // The goods price is derived as TotalCost minus DeliveryFee, for example 162.50 -
            // 12.50 = 150.00. Default decimal text is used.
            temp = temp.Replace("$misazo_orderprice$", (o.TotalCost - o.DeliveryFee).ToString());
            temp = temp.Replace("$misazo_deliveryprice$", o.DeliveryFee.ToString());
            // The amount to pay comes from GetPayTotalCost, given the order id and the stored
            // total.
            temp = temp.Replace("$misazo_paytotalcost$", HtmlPay.GetPayTotalCost(o.OrderId, o.TotalCost));
            temp = temp.Replace("$misazo_sumprice$", o.TotalCost.ToString());
            // The paymode token receives the numeric PayModeId.
            temp = temp.Replace("$misazo_paymode$", o.PayModeId.ToString());
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
            temp = ReplaceFootInfo(temp);
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
            if (temp.Contains("$misazo_powered$"))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
            }
            return temp;
        }
        #endregion

        #region 生成会员中心页面
        /// <summary>
        /// 生成会员中心页面
        /// </summary>
        /// <returns>会员中心页面</returns>
        public static string WriteUserCenterFile()
        {
            // Member home page. Every token is filled only when the member row loads; the else
            // path returns the raw template.
            Config s = HtmlContent.GetSiteInfo;
            Member member = new Member();
            // The member id comes from the cookie.
            member.MemberId = MisaZoCookie.ReadMemberId();
            // The member row is loaded through Shop.GetMemberByMemberId.
            DataSet ds = Shop.GetMemberByMemberId(member);
            string path = ReadTemplate("~/Template/usercenter.html");
            // Only when CheckDataSet accepts the result is the first row of the first table used.
            // Otherwise the raw template is returned with every token unfilled.
            if (Util.CheckDataSet(ds))
            {
                // Only the first row is read.
                DataRow dr = ds.Tables[0].Rows[0];
                MemberRank mr = new MemberRank();
                // RankId is parsed as an int into a MemberRank so the rank name can be looked up.
                mr.AutoId = int.Parse(dr["RankId"].ToString());

                path = path.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);
                path = path.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);
                path = path.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);
                // The memberId token reads the cookie again rather than reusing member.MemberId.
                path = path.Replace("$misazo_memberId$", MisaZoCookie.ReadMemberId());
                path = path.Replace("$misazo_sitename$", s.siteName);
                path = path.Replace("$misazo_Navigation$", HtmlContent.NavText());
                // The last login time is parsed and reformatted with Chinese markers for year,
                // month, day, hour, minute and second.
                path = path.Replace("$misazo_LastLogingTime$", DateTime.Parse(dr["LastLogingTime"].ToString()).ToString("yyyy年MM月dd日 HH时mm分ss秒"));
                path = path.Replace("$misazo_RankId$", Shop.GetRankNameByRankId(mr));
                // Notice with a capital N and notice in lower case are separate tokens, because
                // Replace is case-sensitive. Both receive the site notice.
                path = path.Replace("$misazo_Notice$", s.Notice);
                // The balance is parsed and shown with two decimals, so a stored 12.5 becomes
                // 12.50.
                path = path.Replace("$misazo_AccountBalance$", decimal.Parse(dr["AccountBalance"].ToString()).ToString("0.00"));
                // Points use the raw column text.
                path = path.Replace("$misazo_PointNum$", dr["PointNum"].ToString());
                path = path.Replace("$misazo_author$", "MisaZo Team");
                path = path.Replace("$misazo_copyright$", "MisaZo网店系统");
                path = path.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);
                path = path.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
                path = path.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());
                path = path.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());
                path = path.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
                path = path.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());
                path = path.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());
                path = path.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
                path = path.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());
                path = path.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
                path = path.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));
                path = path.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));
                // The footer pass comes after the member tokens, as on the other pages.
                path = ReplaceFootInfo(path);
                path = path.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);
                path = path.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);
                path = path.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);
                path = path.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);
                if (path.Contains("$misazo_powered$"))
                {
                    if (System.Text.RegularExpressions.Regex.IsMatch(path, powerPattern))
                    {
                        path = path.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                    }
                    else
                    {
                        path = path.Replace("$misazo_powered$", "<a target='_blank'  title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a>");
                    }
                }
                else
                {
                    path = path.Replace("</body>", "<a target='_blank' title=\"MisaZo网店系统最具有价值的网上开店软件\"  href='http://www.shopvendor.example'>Powered By MisaZo</a></body>");
                }
            }
            // path holds the page text, filled or raw.
            return path;
        }
        #endregion
    }
}
