/*
 * Builds complete storefront pages by loading an HTML template from the site's /Template folder
 * and replacing $misazo_...$ tokens with markup and values from the HtmlContent, HtmlProduct,
 * HtmlCart, HtmlOrder, HtmlUser, HtmlGift, HtmlPay and HtmlPager helpers. Most public Write
 * methods follow one path: ReadTemplate, a chain of string.Replace calls, ReplaceFootInfo for the
 * shared contact and footer tokens, a few alias tokens, and then the powered-by link step driven
 * by powerPattern. Each Replace also rewrites matching tokens inside values inserted earlier, so
 * the order of the calls decides which tokens in inserted markup get filled. List pages take a
 * count from their list builder's out parameter and pass it to ReplacePageList, which fills a
 * separate pager template that is then spliced into $misazo_pagelist$. Each method returns the
 * finished page as one string; apart from the pattern string, the methods share no field.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using System.Web;
using System.Text.RegularExpressions;
using MisaZo.Common;
using MisaZo.Entity;

namespace MisaZo.Web.Html
{
    public partial class ProduceHtmlPage
    {
        // Read Template
        public static string ReadTemplate(string FileName)
        {
            // MapPath turns a site-rooted virtual path such as "/Template/index.html" into a
            // physical file path, so every caller passes a path starting at the application root.
            // This relies on HttpContext.Current, which is only set while a request is being
            // served.
            string FilePath = HttpContext.Current.Server.MapPath(FileName);
            // Declared outside the try so the catch block can refer to the same reader.
            StreamReader sr = null;
            // Starts empty and is only replaced by the file contents when the read succeeds.
            string temp = string.Empty;

            try
            {
                // Template files are decoded as GB2312, so a template saved in another encoding,
                // for example UTF-8 with non-ASCII text, is read with the wrong characters. The
                // whole file is loaded so that callers can run global Replace calls over it.
                sr = new StreamReader(FilePath, Encoding.GetEncoding("gb2312"));

                // ReadToEnd returns the whole file as one string; an empty file gives an empty
                // string, and every Replace on it then does nothing.
                temp = sr.ReadToEnd();

                // Closing here releases the file handle before the text is returned; the string no
                // longer depends on the reader.
                sr.Close();
            }
            catch (Exception ex)
            {
                // On any failure, such as an absent file, a bad path or an unavailable encoding,
                // the exception message is written straight into the response body instead of
                // being passed back to the caller.
                HttpContext.Current.Response.Write(ex.Message);

                // HttpResponse.End stops the request by raising ThreadAbortException, so the Close
                // below and the return are not reached on this path, and the caller gets no
                // partial template back.
                HttpContext.Current.Response.End();

                sr.Close();
            }

            // Reached only when the read succeeded, so the value is the full template text.
            return temp;
        }

        // Create Html File
        private static bool CreateHtml(string str)
        {
            // Becomes true only after the write and the flush have both completed without an
            // exception.
            bool IsSuccess = false;

            // Kept outside the try so the finally block can close it.
            StreamWriter objStream = null;

            // The file name is the current date and time in the server culture's default format
            // plus ".html". No MapPath is applied, so this relative name resolves against the
            // process's current directory, not the web root.
            string strFilePath = DateTime.Now.ToString() + ".html";

            try
            {
                // Passing false for append means a file that already has this name is overwritten.
                // Output is UTF-8, while ReadTemplate reads its templates as GB2312.
                objStream = new StreamWriter(strFilePath, false, System.Text.Encoding.UTF8);

                objStream.Write(str);

                // Flush pushes the buffered text into the file before the success flag is set.
                objStream.Flush();

                IsSuccess = true;
            }
            catch (Exception ex)
            {
                // Failure handling matches ReadTemplate: the message goes into the response and
                // the request is ended, so control does not come back to the caller.
                HttpContext.Current.Response.Write(ex.Message);
                HttpContext.Current.Response.End();
            }
            finally
            {
                // The finally block runs on both paths. If the StreamWriter constructor itself
                // threw, objStream is still null and there is nothing to close.
                if (objStream != null)
                {
                    objStream.Close();
                }
            }

            return IsSuccess;
        }

        // MisaZo powered
        private static string powerPattern = "^[^^]+>[\\s]*\\$misazo_powered\\$[\\s]*</[^^]+$";

        // Replace pager.html
        private static string ReplacePageList(int RecordCount)
        {
            // The argument is the count each list builder returns through its out parameter.
            // GetPager turns it into a Pager whose record count, page size, page index, page count
            // and first, previous, list, next and last link strings fill the pager template.
            Pager pager = HtmlPager.GetPager(RecordCount);

            // The pager block has its own template, so its layout can change without editing each
            // list page. The caller splices the finished block into its own $misazo_pagelist$
            // token.
            string temp = ReadTemplate("/Template/pager.html");

            // Numbers are inserted with plain ToString in the server culture. For example, a count
            // of 1234 becomes "1234", with no grouping separator.
            temp = temp.Replace("$misazo_recordcount$", pager.RecordCount.ToString());

            temp = temp.Replace("$misazo_pagesize$", pager.PageSize.ToString());

            // This and the next token must appear in pager.html with exactly this spelling,
            // because string.Replace is an ordinal, case-sensitive match.
            temp = temp.Replace("$misazo_pageindex$", pager.PageIndex.ToString());

            temp = temp.Replace("$misazo_pagecount$", pager.PageCount.ToString());

            // Link values are inserted as given, without HTML encoding, so GetPager is expected to
            // return ready-to-use href text or markup.
            temp = temp.Replace("$misazo_fristurl$", pager.FristPage);

            temp = temp.Replace("$misazo_prevurl$", pager.PrevPage);

            // ListPage carries the page-number links as one ready-made block of markup.
            temp = temp.Replace("$misazo_listpage$", pager.ListPage);

            temp = temp.Replace("$misazo_nexturl$", pager.NextPage);

            temp = temp.Replace("$misazo_lasturl$", pager.LastPage);

            // The bottom navigation is filled inside the pager block itself. Some callers, such as
            // WriteUserMessageFile, replace $misazo_navbottom$ before they insert the pager, so
            // without this line such a token in pager.html would remain in the page.
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            return temp;
        }

        // ReplaceFoot Infomation
        public static string ReplaceFootInfo(string temp)
        {
            // Reads the site configuration once into conf. Almost every page method calls this
            // near the end, so the contact and footer tokens are filled the same way on each page.
            MisaZo.Entity.Config conf = HtmlContent.GetSiteInfo;

            // Configuration values are inserted raw, not HTML-encoded, so they may contain markup.
            // If a field is null, string.Replace removes the token instead of inserting text.
            temp = temp.Replace("$misazo_companyname$", conf.companyName);

            // The token is "$misazo_tell$"; the contact page uses a different token,
            // "$misazo_tel1$", for the same Tell value.
            temp = temp.Replace("$misazo_tell$", conf.Tell);

            temp = temp.Replace("$misazo_fax$", conf.Fax);

            temp = temp.Replace("$misazo_email$", conf.Email);

            // After this call, any $misazo_sitename$ still present in the page is one that arrived
            // with a later insertion.
            temp = temp.Replace("$misazo_sitename$", conf.siteName);

            // Several page methods also replace $misazo_sitedomain$ or $misazo_siteurl$ with the
            // same SiteDomain value.
            temp = temp.Replace("$misazo_sitedomain$", conf.SiteDomain);

            // The callers insert the same SitePollCode again under the alias token
            // $misazo_siteicp$.
            temp = temp.Replace("$misazo_sitepollcode$", conf.SitePollCode);

            // Pages that fill $misazo_address$ with member or order data before calling this
            // method keep their own value, because the token is gone by the time this line runs.
            temp = temp.Replace("$misazo_address$", conf.Address);

            temp = temp.Replace("$misazo_postcode$", conf.Postcode);

            // Callers also insert OuterStatisticCode under $misazo_sitecount$. The value goes in
            // as raw text, so any script it contains is emitted as is.
            temp = temp.Replace("$misazo_outerstatisticcode$", conf.OuterStatisticCode);

            // The pages already replace $misazo_navbottom$ themselves, so this pass only reaches
            // tokens that arrived later, for example inside markup inserted after the page's own
            // navigation pass.
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());         

            return temp;
        }

        // Write index.html
        public static string WriteIndexFile()
        {
            // conf holds one configuration object for the lines that use it. The other lines read
            // HtmlContent.GetSiteInfo again at each use.
            MisaZo.Entity.Config conf = HtmlContent.GetSiteInfo;

            Activity _activity = HtmlGift.GetActivity();

            string strWelcome = string.Empty;

            // The home page template. The tokens below are filled in the listed order, and tokens
            // the template lacks are simply not found.
            string temp = ReadTemplate("/Template/index.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            // The category option markup comes from HtmlProduct and is inserted unencoded, as are
            // all the helper outputs below.
            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());

            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            temp = temp.Replace("$misazo_newpro$", HtmlProduct.GetIndexNewPro());

            temp = temp.Replace("$misazo_bestpro$", HtmlProduct.GetIndexBestPro());

            temp = temp.Replace("$misazo_hotpro$", HtmlProduct.GetIndexHotPro());

            // Passes 5 as the count argument to GetNewsByNum. Change the number here to change
            // what the home page requests.
            temp = temp.Replace("$misazo_newslistbynum$", HtmlContent.GetNewsByNum(5));

            temp = temp.Replace("$misazo_activityname$", HtmlGift.GetUIActivity());

            // The online service block is taken raw from the OnlineChat configuration field.
            temp = temp.Replace("$misazo_onlineservice$", conf.OnlineChat);

            // ReplaceFootInfo later inserts the same SiteDomain for this token, so filling it here
            // only changes the result for tokens that arrive in between.
            temp = temp.Replace("$misazo_sitedomain$", conf.SiteDomain);

            temp = temp.Replace("$misazo_newslist$",HtmlContent.GetIndexNews());

            string voteTheme;

            // Vote assigns voteTheme through its out parameter, so this line must run before the
            // $misazo_votetheme$ line that uses the value. Swapping the two would not compile,
            // because voteTheme would not be definitely assigned.
            temp = temp.Replace("$misazo_vote$", HtmlContent.Vote(out voteTheme));

            temp = temp.Replace("$misazo_votetheme$", voteTheme);

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_contactinfo$", HtmlContent.WriteIndexPageContactInfo());

            temp = temp.Replace("$misazo_indexpromotion$", HtmlProduct.WriteIndexPromotion());

            temp = temp.Replace("$misazo_promotionmessage$", HtmlContent.GetPromotionMessage());

            // The friend links are inserted after the news and vote blocks, so any token inside
            // them is still filled by the calls that follow.
            temp = temp.Replace("$misazo_friendlink$", HtmlContent.GetFriendLink());

            temp = temp.Replace("$misazo_salerank$", HtmlProduct.GetIndexSaleRank());

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            // The cart summary reflects the current visitor's cart, so the returned page is built
            // per request and is not the same for every visitor.
            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

            // The advertisement lookup is keyed by the token text itself, so ad slot names must
            // match these token strings exactly. Pages that omit a slot token leave that
            // advertisement out.
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            temp = temp.Replace("$misazo_rightcolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_rightcolumn$"));

            // The footer pass runs after the page-specific blocks, so footer tokens that appear
            // inside inserted blocks such as the navigation, help or advertisements are filled
            // too.
            temp = ReplaceFootInfo(temp);

            // $misazo_siteurl$ is a second name for SiteDomain, so a template may use either this
            // token or $misazo_sitedomain$.
            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            // ReplaceFootInfo has already replaced every $misazo_sitename$ present when it ran, so
            // this line only reaches occurrences that its own final navigation insertion brought
            // in.
            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            // $misazo_siteicp$ carries the same SitePollCode that ReplaceFootInfo inserts under
            // $misazo_sitepollcode$.
            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            // $misazo_sitecount$ repeats OuterStatisticCode, which ReplaceFootInfo inserts under
            // $misazo_outerstatisticcode$.
            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Powered-by step. When the page has no $misazo_powered$ token at all, the else branch
            // inserts the link before "</body>", so leaving the token out of a template does not
            // remove the link.
            if (temp.Contains("$misazo_powered$"))
            {
                // In powerPattern, [^^] means any character except '^', newlines included, and
                // without the Multiline option ^ and $ anchor the whole page. The pattern
                // therefore matches when some occurrence of the token sits right after a '>' and
                // right before a '</', with only whitespace around it, and the page contains no
                // '^'. For example, "<span> $misazo_powered$ </span>" matches; "<span>by
                // $misazo_powered$</span>" does not, because 'y' precedes the token.
                if (Regex.IsMatch(temp, powerPattern))
                {
                    // When the token stands alone in an element, the link is appended before every
                    // "</body>" occurrence. The token itself is not replaced in this branch, so
                    // $misazo_powered$ stays in the returned text.
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    // When the token is mixed with other text, or the page contains a '^', the
                    // link replaces each occurrence of the token in place and the end of the body
                    // is left unchanged.
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                // string.Replace rewrites every "</body>" occurrence, so a template that contains
                // that text more than once, for example inside a script string, gets a link at
                // each one.
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteContactUsFile
        public static string WriteContactUsFile()
        {
            // Contact page. Besides the usual header tokens it fills contact-only tokens
            // ($misazo_contact$, $misazo_tel1$, $misazo_cellphone$, $misazo_qqlist$) that
            // ReplaceFootInfo does not handle.
            string temp = ReadTemplate("/Template/contactus.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_contact$", HtmlContent.GetSiteInfo.Contact);

            // The phone number goes under $misazo_tel1$, while ReplaceFootInfo uses $misazo_tell$
            // for the same Tell value, so a template can use either name.
            temp = temp.Replace("$misazo_tel1$", HtmlContent.GetSiteInfo.Tell);

            temp = temp.Replace("$misazo_fax$", HtmlContent.GetSiteInfo.Fax);

            temp = temp.Replace("$misazo_cellphone$", HtmlContent.GetSiteInfo.CellPhone);

            // $misazo_email$, $misazo_address$, $misazo_postcode$ and $misazo_fax$ are filled here
            // with the same values ReplaceFootInfo would insert. Filling them earlier only changes
            // the result for tokens that arrive later.
            temp = temp.Replace("$misazo_email$", HtmlContent.GetSiteInfo.Email);

            // QQList is inserted as raw configuration text, so any markup it holds reaches the
            // page.
            temp = temp.Replace("$misazo_qqlist$", HtmlContent.GetSiteInfo.QQList);

            temp = temp.Replace("$misazo_address$", HtmlContent.GetSiteInfo.Address);

            temp = temp.Replace("$misazo_postcode$", HtmlContent.GetSiteInfo.Postcode);

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // This page fills no category list, brand or sale rank block, so those tokens stay in
            // the output if contactus.html contains them.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            // The same three-way powered-by rule as on the home page: link at the token, link
            // before "</body>" with the token kept, or link before "</body>" when there is no
            // token.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        //WriteActivityInfoFile
        public static string WriteActivityInfoFile()
        {
            // Activity page rendered through the news detail template. The news tokens are filled
            // from the current activity, so this method and WriteNewsInfoFile share one layout.
            MisaZo.Entity.Config conf = HtmlContent.GetSiteInfo;

            // _activityContent is used without a null check, so GetUIActivityContent must return
            // an object, or the first property access throws NullReferenceException.
            Activity _activityContent = HtmlGift.GetUIActivityContent();

            // The same template as WriteNewsInfoFile. Only the values given to $misazo_newstitle$,
            // $misazo_newscontent$, $misazo_newstime$, $misazo_viewnum$, $misazo_publisher$ and
            // $misazo_origin$ differ between the two.
            string temp = ReadTemplate("/Template/newsdetails.html");
            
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
           
            temp = temp.Replace("$misazo_newstitle$", _activityContent.Title);

            // Content is inserted unencoded, so the stored activity markup is rendered as HTML.
            temp = temp.Replace("$misazo_newscontent$", _activityContent.Content);

            // StartTime is formatted with the server culture's default date and time pattern, not
            // a fixed format.
            temp = temp.Replace("$misazo_newstime$", _activityContent.StartTime.ToString());

            // Activities carry no view count, so a fixed text is shown in that slot.
            temp = temp.Replace("$misazo_viewnum$", "不详");

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            // The publisher slot shows the configured site name instead of a per-item author.
            temp = temp.Replace("$misazo_publisher$", conf.siteName);

            // The origin token is emptied so it does not show up as literal text.
            temp = temp.Replace("$misazo_origin$", "");

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // Footer pass after the activity and side blocks, so footer tokens inside the activity
            // content itself are also replaced.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule; on this page the choice between the two branches depends on
            // where newsdetails.html places the token.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteAddConsigneeInfo
        public static string WriteAddConsigneeInfo()
        {
            // Consignee form page. It fills no logo, category option, navigation or sale rank
            // block, so those tokens remain if addconsigneeinfo.html uses them.
            string temp = ReadTemplate("/Template/addconsigneeinfo.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            // The delivery area select markup comes from HtmlContent and goes in unencoded.
            temp = temp.Replace("$misazo_arealist$", HtmlContent.GetDeliveryAreaListSelect());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // The footer pass also fills $misazo_navbottom$, which is the only navigation fill
            // this page does.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            // Same powered-by rule as the other pages.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteFileListFile
        public static string WriteFileListFile()
        {
            // Receives the count from GetFileInfo's out parameter, and that count is passed on to
            // ReplacePageList.
            int pageNumber = 0;
            // Download list page. It stops after ReplaceFootInfo, with no alias tokens, cart
            // summary or powered-by step, so $misazo_siteurl$, $misazo_siteicp$,
            // $misazo_sitecount$ and $misazo_powered$ remain literal if download.html contains
            // them.
            string temp = ReadTemplate("/Template/download.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());

            // GetFileInfo sets pageNumber through its out parameter, so this call must come before
            // the ReplacePageList call that reads it.
            temp = temp.Replace("$misazo_filelist$", HtmlContent.GetFileInfo(out pageNumber));

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            // The pager block goes in after the file list is built, and its own $misazo_navbottom$
            // is already filled inside ReplacePageList.
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(pageNumber));

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = ReplaceFootInfo(temp);

            return temp;
        }

        // WriteProductFile
        public static string WriteProductFile()
        {
            // Product list page without sorting arguments. The overload below with sortingField
            // and isAsc fills the same tokens but asks for a sorted list.
            int pageNumber = 0;
            // The path is written "/Template/ProductList.html" here, while the search,
            // recommended, hot and new product pages read "/Template/productlist.html".
            string temp = ReadTemplate("/Template/ProductList.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());

            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());

            // GetAllProductsList fills pageNumber through its out parameter, and ReplacePageList
            // below uses that value as its record count.
            temp = temp.Replace("$misazo_prolist$", HtmlProduct.GetAllProductsList(out pageNumber));

            // The pager must be built after the list call, because before it pageNumber still
            // holds 0.
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(pageNumber));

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

            // Footer and alias tokens are filled after the list and pager, so the same tokens
            // inside product or pager markup are also replaced.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule as the other full pages.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteSideViewFile
        public static string WriteSideViewFile()
        {
            // Side view page. It fills only the side view block and the five header tokens, with
            // no footer pass or powered-by step, so every other token in productview.html remains
            // as written.
            string temp = ReadTemplate("/Template/productview.html");

            // The side view markup is inserted first, so title, keyword or description tokens
            // inside it are filled by the lines that follow.
            temp = temp.Replace("$misazo_sideview$", HtmlContent.GetSideView());

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");
           
            return temp;
        }

        public static string WriteProductFile(string sortingField, bool isAsc)
        {
            // Sorted variant of the product list page. sortingField and isAsc go unchanged to
            // GetAllProductsList, so any check on the field name is left to that method.
            int pageNumber = 0;
            string temp = ReadTemplate("/Template/ProductList.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());

            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());

            // Same out-parameter rule as the unsorted overload: the count must be set before
            // ReplacePageList runs.
            temp = temp.Replace("$misazo_prolist$", HtmlProduct.GetAllProductsList(sortingField, isAsc, out pageNumber));

            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(pageNumber));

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

            // Everything after this point is identical to the unsorted product list page.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule as the other full pages.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteSearchListFile
        public static string WriteSearchListFile(string sortingField, bool isAsc)
        {
            // Receives the count of matching products from GetSearchProductList.
            int pageNumber = 0;
            // Search results reuse the general product list template, so changing productlist.html
            // also changes the search, recommended, hot and new product pages.
            string temp = ReadTemplate("/Template/productlist.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());

            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());

            // sortingField and isAsc are forwarded as given. The search criteria themselves are
            // not parameters here; GetSearchProductList works them out on its own.
            temp = temp.Replace("$misazo_prolist$", HtmlProduct.GetSearchProductList(sortingField, isAsc,out pageNumber));

            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(pageNumber));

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

            // Footer and alias tokens follow the list, as on the other list pages.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule as the other full pages.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
             
        }

        // WriteSearchListFile
        public static string WriteSearchListFile()
        {
            // Search page without sort arguments; it matches the sorted overload except for the
            // list call.
            int pageNumber = 0;

            string temp = ReadTemplate("/Template/productlist.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());

            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());

            // The out count sets the pager, so it must be assigned before the next line.
            temp = temp.Replace("$misazo_prolist$", HtmlProduct.GetSearchProductList(out pageNumber));

            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(pageNumber));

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

            // Footer pass after the list and pager.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteRecommendProductFile
        public static string WriteCommendProductFile(string sortingField, bool isAsc)
        {
            // Recommended product list page. Only the list builder differs from the other
            // productlist.html pages.
            int pageNumber = 0;

            string temp = ReadTemplate("/Template/productlist.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());

            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());

            // sortingField and isAsc go straight to GetCommendProductList, which also returns the
            // count for the pager.
            temp = temp.Replace("$misazo_prolist$", HtmlProduct.GetCommendProductList(sortingField, isAsc,out pageNumber));

            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(pageNumber));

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

            // Footer pass after the list and pager.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteSpecialProductFile
        public static string WriteSpecialProductFile()
        {
            // Special product page with its own template. It fills no sale rank, header menu, help
            // or order notice block, so those tokens remain if SpecialProduct.html contains them.
            int pageNumber = 0;

            string temp = ReadTemplate("/Template/SpecialProduct.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());

            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());

            // GetSpecialProductList takes no sort arguments; its out count drives the pager below.
            temp = temp.Replace("$misazo_prolist$", HtmlProduct.GetSpecialProductList(out pageNumber));

            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(pageNumber));

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // Footer pass after the list and pager.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        //WriteHotProductFile
        public static string WriteHotProductFile(string sortingField, bool isAsc)
        {
            // Hot product list page on the shared productlist.html template.
            int pageNumber = 0;

            string temp = ReadTemplate("/Template/productlist.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());

            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());

            // The sort arguments and the out count work exactly as on the other list pages.
            temp = temp.Replace("$misazo_prolist$", HtmlProduct.GetHotProductList(sortingField, isAsc,out pageNumber));

            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(pageNumber));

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

            // Footer pass after the list and pager.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // New_ProductFile
        public static string WriteNewProductFile(string sortingField, bool isAsc)
        {
            // New product list page on the shared productlist.html template.
            int pageNumber = 0;

            string temp = ReadTemplate("/Template/productlist.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());

            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());

            // GetNewProductList receives the sort arguments and returns the count for the pager.
            temp = temp.Replace("$misazo_prolist$", HtmlProduct.GetNewProductList(sortingField, isAsc, out pageNumber));

            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(pageNumber));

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

            // Footer pass after the list and pager.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteHelpFile
        public static string WriteHelpFile()
        {
            // Help index page.
            string temp = ReadTemplate("/Template/help.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            // The help type slot is always emptied on this page, so no type label is shown.
            temp = temp.Replace("$misazo_helptype$", "");

            // The help item list comes from HtmlProduct, not HtmlContent, and is not paged, so
            // this page calls no ReplacePageList.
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

            // Footer pass after the help list.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
            
        }

        public static string WriteExtraInfoFileDetails()
        {
            // Page for an extra information item. Its title and body come from the NavType that
            // GetNavType returns, which must not be null because its properties are read directly.
            NavType _navType = HtmlContent.GetNavType();

            string temp = ReadTemplate("/Template/extrainfo.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_salerank$", HtmlProduct.GetIndexSaleRank());

            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());

            // The left column lists the navigation items; this page uses it instead of the
            // category list.
            temp = temp.Replace("$misazo_navleftcolumn$", HtmlContent.GetNavItemsLeftColumn());

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$",HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());

            temp = temp.Replace("$misazo_navtitle$", _navType.NavName);

            // The navigation item content is inserted unencoded, so stored markup renders as HTML.
            temp = temp.Replace("$misazo_navcontent$", _navType.Content);

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // Footer pass after the navigation content, so footer tokens written inside that
            // content are filled as well.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        public static string WriteActivityDetails()
        {
            // Activity detail page with its own template, unlike WriteActivityInfoFile, which
            // borrows the news template. _activity is used without a null check.
            Activity _activity = HtmlGift.GetUIActivityContent();

            string temp = ReadTemplate("/Template/activityinfo.html");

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

            temp = temp.Replace("$misazo_activitytitle$", _activity.Title);

            // Activity content is inserted raw.
            temp = temp.Replace("$misazo_activitycontent$", _activity.Content);

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            // The help left column is filled here and on the help detail page only.
            temp = temp.Replace("$misazo_helpleft$", HtmlContent.GetHelpLeft());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);
        
            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // Footer pass after the activity content.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        public static string WriteHelpFileDetails()
        {
            // Help item detail page. The item comes from HtmlContent.GetHelpItems and is
            // dereferenced directly, so it must not be null.
            HelpItems _helpItemsContent = HtmlContent.GetHelpItems();

            string temp = ReadTemplate("/Template/helpinfo.html");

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
            
            temp = temp.Replace("$misazo_helptitle$", _helpItemsContent.Title);

            // Help content is inserted unencoded, so stored markup renders as HTML.
            temp = temp.Replace("$misazo_helpcontent$", _helpItemsContent.Content);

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

            // Footer pass after the help content.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WritePriceCenterFile
        public static string WritePriceCenterFile()
        {
            // Price center page; the price list markup is built entirely by
            // HtmlProduct.GetPriceCenter.
            string temp = ReadTemplate("/Template/pricecenter.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());

            // The price list is not paged, so this page calls no ReplacePageList.
            temp = temp.Replace("$misazo_pricelist$", HtmlProduct.GetPriceCenter());

            temp = temp.Replace("$misazo_navbottom$",HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // Footer pass after the price list.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteProDetailFile
        public static string WriteProDetailFile()
        {
            // Receives the product comment count for the pager further down.
            int pageNumber = 0;

            // The product is looked up once and used for all product tokens. It is not
            // null-checked, so GetProductDetail must return a product.
            Product t_product = HtmlProduct.GetProductDetail();

            // Product detail template. Along with the product fields it needs the comment list,
            // the related products and the category name.
            string temp = ReadTemplate("/Template/prodetail.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            // The site-wide keywords and description are filled here first. The later lines for
            // $misazo_keywords$ and $misazo_description$ with product values therefore find no
            // tokens, and product values reach the page only through $misazo_prokeywords$ and
            // $misazo_prodescription$.
            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_categorylist$", HtmlProduct.GetCategoryPageLeft());

            temp = temp.Replace("$misazo_prokeywords$", t_product.KeyWords);

            temp = temp.Replace("$misazo_prodescription$", t_product.Description);

            temp = temp.Replace("$misazo_siteemail$", HtmlContent.GetSiteInfo.Email);
           
            // add image tag :best
            if (t_product.IsRecommended == true)
            {
                // Recommended products get a fixed Chinese suffix after the name, and an icon
                // image goes into $misazo_recommendicon$.
                temp = temp.Replace("$misazo_proname$", t_product.ProName + " (精品推荐)");
                temp = temp.Replace("$misazo_recommendicon$", "<img alt=\"\" src=\"images/watermark_best.gif\">");
            }
            else
            {
                // For other products both tokens are still replaced, the icon with an empty
                // string, so no token text shows.
                temp = temp.Replace("$misazo_proname$", t_product.ProName);
                temp = temp.Replace("$misazo_recommendicon$", "");
            }

            // Show member rank discount price info
            
            if (Util.IsMemberLogged())
            {
                // The member price row is built only for a logged-in member; visitors get the
                // token removed.
                StringBuilder memberPriceInfo = new StringBuilder();
                memberPriceInfo.Append("<li>\r\n");
                memberPriceInfo.Append("<strong>对您售价</strong>：￥");
                // The member price is the market price scaled by the rank discount taken as a
                // percentage, with two decimals. For example, MarketPrice 200 and discount 85 give
                // 200 × 85 / 100 = 170, shown as "170.00". The cost price is not used here.
                memberPriceInfo.Append((t_product.MarketPrice * MisaZoCookie.GetMemberRankDiscount() / 100).ToString("0.00"));
                memberPriceInfo.Append("元\r\n");
                memberPriceInfo.Append("</li>\r\n");
                temp = temp.Replace("$misazo_memberpricerow$", memberPriceInfo.ToString());
            }
            else
            {
                // The token is removed for guests so the row does not appear at all.
                temp = temp.Replace("$misazo_memberpricerow$", "");
            }

            temp = temp.Replace("$misazo_smallpicpath$", t_product.SmallPicPath);

            temp = temp.Replace("$misazo_bigpicpath$", t_product.BigPicPath);

            temp = temp.Replace("$misazo_gotocartid$", t_product.AutoId.ToString());

            // The custom attribute string is turned into list items by SplitCustomAttributes; see
            // that method for the format and its failure cases.
            temp = temp.Replace("$misazo_costomattributes$", SplitCustomAttributes(t_product.CostomAttribute));

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_clicknum$", t_product.ClickNum.ToString());

            // The cost price is inserted unformatted, so its decimal places follow the stored
            // value.
            temp = temp.Replace("$misazo_costprice$", t_product.CostPrice.ToString());

            // This finds nothing, because the site description already replaced
            // $misazo_description$ earlier in this method.
            temp = temp.Replace("$misazo_description$", t_product.Description);

            // Likewise finds nothing, because the site keywords were inserted under
            // $misazo_keywords$ earlier.
            temp = temp.Replace("$misazo_keywords$", t_product.KeyWords); 

            temp = temp.Replace("$misazo_marketprice$", t_product.MarketPrice.ToString());

            temp = temp.Replace("$misazo_pointscost$", t_product.PointsCost.ToString());

            temp = temp.Replace("$misazo_procode$", t_product.ProCode);

            temp = temp.Replace("$misazo_sellnum$", t_product.SellNum.ToString());

            temp = temp.Replace("$misazo_proid$", t_product.AutoId.ToString());

            temp = temp.Replace("$misazo_unit$", t_product.Unit);

            temp = temp.Replace("$misazo_weight$", t_product.Weight.ToString());

            temp = temp.Replace("$misazo_pointsdonation$", t_product.PointsDonation.ToString());

            // decimal.Truncate drops the fractional part toward zero before display, so a stock of
            // 12.7 shows as "12", and -3.5 as "-3".
            temp = temp.Replace("$misazo_stocknumber$", decimal.Truncate(t_product.StockNumber).ToString());

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            temp = temp.Replace("$misazo_hotpro$", HtmlProduct.GetProDetailHotPro());

            temp = temp.Replace("$misazo_relatingpro$", HtmlProduct.GetRelatingPro(t_product));

            // GetProComment sets pageNumber to the count of comments for this product, so the
            // pager on this page pages through the remarks, not products.
            temp = temp.Replace("$misazo_remarks$", HtmlContent.GetProComment(t_product.AutoId,out pageNumber));

            temp = temp.Replace("$misazo_salerank$", HtmlProduct.GetIndexSaleRank());

            // Must follow the comment call, because pageNumber is only meaningful once that call
            // has set it.
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(pageNumber));

            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());

            temp = temp.Replace("$misazo_brandname$", HtmlProduct.GetProBrandName(t_product.BrandId));
			
			temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary()); 

            // A Category is built with only AutoId set, from the product's ParentId, just to look
            // up the category name.
            Category category=new Category();
            category.AutoId=t_product.ParentId;
            temp = temp.Replace("$misazo_typename$", MisaZo.Logic.Shop.GetCategoryName(category));

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

            // This page fills only the upper advertisement slot; $misazo_middlecolumn$ remains if
            // prodetail.html contains it.
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            // Footer pass after all product blocks.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteShoppingCartFile
        public static string WriteShoppingCartFile()
        {
            // _activity is dereferenced for its title, times, threshold and content without a null
            // check, so GetActivity must return an object.
            Activity _activity = HtmlGift.GetActivity();

            // First step of the cart flow.
            string temp = ReadTemplate("/Template/shoppingcart.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_activityname$", _activity.Title);

            // Start and end times use the server culture's default date and time format.
            temp = temp.Replace("$misazo_starttime$", _activity.StartTime.ToString());

            temp = temp.Replace("$misazo_endtime$", _activity.EndTime.ToString());

            // The activity threshold is inserted with plain ToString, without the "0.00" format
            // used for cart totals.
            temp = temp.Replace("$misazo_bottomconsumecost$", _activity.BottomConsumeCost.ToString());

            temp = temp.Replace("$misazo_content$", _activity.Content);

            temp = temp.Replace("$misazo_giftlist$", HtmlGift.GetGiftList());

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            // All "</body>" and "</html>" text is stripped from the page here. The later
            // powered-by replacements that target "</body>" therefore find nothing, so on this
            // page the link only appears where the template has a $misazo_powered$ token that the
            // pattern does not match.
            temp = temp.Replace("</body>", "").Replace("</html>", "");

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // Footer pass after the cart and activity blocks.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Because "</body>" was removed earlier, only the in-place branch can add the link on
            // this page.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;            
        }
        //WriteShoppingCartFile2
        public static string WriteShoppingCartFile2()
        {
            // Set from the stored order further down and checked for null before use.
            OrderInfo orderInfo = null;

            Activity _activity = HtmlGift.GetActivity();

            // Second step of the cart flow: payment and delivery choices, cart totals, and two
            // address blocks.
            string temp = ReadTemplate("/Template/shoppingcart2.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_starttime$", _activity.StartTime.ToString());

            temp = temp.Replace("$misazo_endtime$", _activity.EndTime.ToString());

            temp = temp.Replace("$misazo_bottomconsumecost$", _activity.BottomConsumeCost.ToString());

            temp = temp.Replace("$misazo_content$", _activity.Content);

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            // Payment and delivery choices are radio button markup built by HtmlCart.
            temp = temp.Replace("$misazo_paymode$", HtmlCart.GetPayModeByRadioButton());

            temp = temp.Replace("$misazo_deliverymode$", HtmlCart.GetDeliveryModeByRadioButton());

            temp = temp.Replace("$misazo_orderno$", HtmlCart.GetOrderNo());

            // Totals are formatted with two decimals, so a total cost of 99.5 shows as "99.50";
            // the points donation and item count use plain ToString.
            temp = temp.Replace("$misazo_orderprice$", HtmlCart.GetTotalCost().ToString("0.00"));

            temp = temp.Replace("$misazo_pointsdonation$", HtmlCart.GetPointsDonation().ToString());

            temp = temp.Replace("$misazo_pronum$", HtmlCart.GetTotalQty().ToString());

            temp = temp.Replace("$misazo_weight$", HtmlCart.GetTotalWeight().ToString("0.00"));

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            
            //Order Info
            orderInfo = HtmlCart.GetOrderInfo(HtmlCart.GetOrderNo());
            // The consignee tokens, whose names end in 'r', are only filled when an order already
            // exists for the current order number; otherwise they stay in the page.
            if (orderInfo != null)
            {
                // Customer-entered fields are HTML-encoded before insertion, unlike the
                // configuration and helper markup elsewhere in this method.
                temp = temp.Replace("$misazo_usernamer$", HttpUtility.HtmlEncode(orderInfo.ConsigneeName));

                temp = temp.Replace("$misazo_telr$", HttpUtility.HtmlEncode(orderInfo.Telephone));

                temp = temp.Replace("$misazo_addressr$", HttpUtility.HtmlEncode(orderInfo.Address));

                temp = temp.Replace("$misazo_zipcoder$", HttpUtility.HtmlEncode(orderInfo.ZipCode));

                temp = temp.Replace("$misazo_emailr$", HttpUtility.HtmlEncode(orderInfo.Email));
            }

            //Member Info
            Member member = HtmlUser.GetMemberInfo();
            // The member tokens are filled only for a known member. If member is null,
            // $misazo_address$ and $misazo_email$ survive until ReplaceFootInfo, which then fills
            // them with the shop's own address and email.
            if (member != null) 
            {
                // Encoded like the order fields. "$misazo_username$" is not a substring of
                // "$misazo_usernamer$", because the closing '$' differs, so the two replacements
                // do not affect each other.
                temp = temp.Replace("$misazo_username$", HttpUtility.HtmlEncode(member.FullName));

                temp = temp.Replace("$misazo_tel$", HttpUtility.HtmlEncode(member.Telephone));

                temp = temp.Replace("$misazo_address$", HttpUtility.HtmlEncode(member.Address));

                temp = temp.Replace("$misazo_zipcode$", HttpUtility.HtmlEncode(member.ZipCode));

                temp = temp.Replace("$misazo_email$", HttpUtility.HtmlEncode(member.Email));
            }

            // Both closing tags are removed, so the powered-by branches that target "</body>" have
            // nothing to replace on this page.
            temp = temp.Replace("</body>", "").Replace("</html>", "");

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // Footer pass after the order and member blocks.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Only the in-place branch can add the link here, because "</body>" is gone.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        public static string WriteShoppingCartFile3()
        {
            // Both start at zero and are only set inside the order block; when there is no order,
            // $misazo_deliveryfee$ and $misazo_totalprice$ are not replaced at all.
            decimal deliveryFee = 0, goodsCost = 0;

            OrderInfo orderInfo = null;

            Activity _activity = HtmlGift.GetActivity();

            // Third cart step: the order confirmation with the delivery fee and the final total.
            string temp = ReadTemplate("/Template/shoppingcart3.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_activityname$", _activity.Title);

            temp = temp.Replace("$misazo_starttime$", _activity.StartTime.ToString());

            temp = temp.Replace("$misazo_endtime$", _activity.EndTime.ToString());

            temp = temp.Replace("$misazo_bottomconsumecost$", _activity.BottomConsumeCost.ToString());

            temp = temp.Replace("$misazo_content$", _activity.Content);

            temp = temp.Replace("$misazo_giftlist$", HtmlGift.GetGiftList());

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            // The order number comes from the cart; the same number is used below to look up the
            // stored order.
            temp = temp.Replace("$misazo_orderno$", HtmlCart.GetOrderNo());

            temp = temp.Replace("$misazo_orderprice$", HtmlCart.GetTotalCost().ToString("0.00"));

            temp = temp.Replace("$misazo_pointsdonation$", HtmlCart.GetPointsDonation().ToString());

            temp = temp.Replace("$misazo_pronum$", HtmlCart.GetTotalQty().ToString());

            temp = temp.Replace("$misazo_weight$", HtmlCart.GetTotalWeight().ToString("0.00"));

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());
            
            //Order Info
            orderInfo = HtmlCart.GetOrderInfo(HtmlCart.GetOrderNo());
            // All order-derived tokens, fees included, are filled only when the stored order
            // exists.
            if (orderInfo != null)
            {
                temp = temp.Replace("$misazo_usernamer$", HttpUtility.HtmlEncode(orderInfo.ConsigneeName));

                temp = temp.Replace("$misazo_telr$", HttpUtility.HtmlEncode(orderInfo.Telephone));

                temp = temp.Replace("$misazo_addressr$", HttpUtility.HtmlEncode(orderInfo.Address));

                temp = temp.Replace("$misazo_zipcoder$", HttpUtility.HtmlEncode(orderInfo.ZipCode));

                temp = temp.Replace("$misazo_emailr$", HttpUtility.HtmlEncode(orderInfo.Email));

                DeliveryMode _deliveryMode = new DeliveryMode();

                // The shipping mode id is read from a second GetOrderInfo call for the same order
                // number, not from orderInfo, and is used only to look up the mode's name.
                _deliveryMode.AutoId = HtmlCart.GetOrderInfo(HtmlCart.GetOrderNo()).ShipingModeId;

                temp = temp.Replace("$misazo_deliverymodename$", MisaZo.Logic.Shop.GetDeliveryModeNameByAutoId(_deliveryMode));

                // The fee is computed live from the chosen shipping mode, the cart's total weight
                // and the cart's total cost, not read from the stored order.
                deliveryFee = HtmlCart.GetDeliveryFee(orderInfo.ShipingModeId, HtmlCart.GetTotalWeight(), HtmlCart.GetTotalCost());

                // The goods cost is the live cart total, taken at the same moment as the fee.
                goodsCost = HtmlCart.GetTotalCost();

                temp = temp.Replace("$misazo_deliveryfee$", deliveryFee.ToString("0.00"));

                temp = temp.Replace("$misazo_paymodename$", HtmlContent.GetOrderPayModeName(HtmlCart.GetOrderNo()));

                // The grand total is the goods cost plus the delivery fee with two decimals. For
                // example, 99.50 + 10 gives "109.50".
                temp = temp.Replace("$misazo_totalprice$", (goodsCost+deliveryFee).ToString("0.00"));
            }

            //Member Info
            Member member = HtmlUser.GetMemberInfo();
            // Same member rule as in step two: without a member, the address and email tokens fall
            // through to the shop's values in ReplaceFootInfo.
            if (member != null)
            {
                temp = temp.Replace("$misazo_username$", HttpUtility.HtmlEncode(member.FullName));

                temp = temp.Replace("$misazo_tel$", HttpUtility.HtmlEncode(member.Telephone));

                temp = temp.Replace("$misazo_address$", HttpUtility.HtmlEncode(member.Address));

                temp = temp.Replace("$misazo_zipcode$", HttpUtility.HtmlEncode(member.ZipCode));

                temp = temp.Replace("$misazo_email$", HttpUtility.HtmlEncode(member.Email));
            }

            // The final cart table is inserted after the address blocks, so any address token
            // inside it is not filled by the earlier lines.
            temp = temp.Replace("$misazo_cartinfo$", HtmlCart.FinalShowShoppingCart());

            // Closing tags are stripped before the shared tail, which leaves the powered-by link
            // to the in-place branch only.
            temp = temp.Replace("</body>", "").Replace("</html>", "");

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // Footer pass after the confirmation blocks.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Only the in-place branch can add the link here.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteFlowDone
        public static string WriteFlowDoneFile()
        {
            // Set from the current order number further down.
            OrderInfo orderInfo = null;

            // Order completion page. It shows the stored order's number, total, delivery and
            // payment mode names, and a pay button.
            string temp = ReadTemplate("/Template/flowdone.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());
                       
            //Order Info
            orderInfo = HtmlCart.GetOrderInfo(HtmlCart.GetOrderNo());
            // Without a stored order none of the order tokens, including the pay button slot, are
            // replaced.
            if (orderInfo != null)
            {
                temp = temp.Replace("$misazo_orderno$", orderInfo.OrderId);

                // The total here is the stored order's TotalCost, not the live cart total used in
                // the cart steps.
                temp = temp.Replace("$misazo_orderprice$", orderInfo.TotalCost.ToString("0.00"));

                DeliveryMode _deliveryMode = new DeliveryMode();

                _deliveryMode.AutoId = orderInfo.ShipingModeId;

                temp = temp.Replace("$misazo_deliverymodename$", MisaZo.Logic.Shop.GetDeliveryModeNameByAutoId(_deliveryMode));

                // The payment mode name is looked up by the order id string, not by a mode id.
                temp = temp.Replace("$misazo_paymodename$", HtmlContent.GetOrderPayModeName(orderInfo.OrderId)); 
            
                // The pay button markup is built from the whole order object.
                temp = temp.Replace("$misazo_paysubmit$", HtmlCart.WritePaySubmitButton(orderInfo));
            }
           
            //Member Info
            Member member = HtmlUser.GetMemberInfo();

            // As in the cart steps, both closing tags are removed before the shared tail.
            temp = temp.Replace("</body>", "").Replace("</html>", "");

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // Footer pass after the order block.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Only the in-place branch can add the link here.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteOrderSummaryFile
        public static string WriteOrderSummaryFile()
        {
            // goodsCost is declared but only deliveryFee is assigned, from the stored order.
            decimal deliveryFee = 0, goodsCost = 0;

            // The member's order for this page comes from HtmlUser; a null result leaves every
            // order token unreplaced.
            OrderInfo orderInfo = HtmlUser.GetMemberOrderInfo();

            // Order summary page showing the stored values of an existing order.
            string temp = ReadTemplate("/Template/ordersummary.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            // The navigation text is filled on the member pages; the store pages do not use it.
            temp = temp.Replace("$misazo_Navigation$", HtmlContent.NavText());

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            if (orderInfo != null)
            {
                temp = temp.Replace("$misazo_orderno$", orderInfo.OrderId);

                // The price token here shows the stored goods fee, while $misazo_totalprice$ below
                // shows the stored total cost; both use two decimals.
                temp = temp.Replace("$misazo_orderprice$", orderInfo.GoodsFee.ToString("0.00"));

                // The numeric status id is turned into a display name by the logic layer.
                temp = temp.Replace("$misazo_orderstatus$", MisaZo.Logic.Shop.GetStatusName(orderInfo.OrderStatusId));

                // PaidFlag selects one of two fixed Chinese labels for paid and unpaid.
                temp = temp.Replace("$misazo_paystatus$", orderInfo.PaidFlag == true ? "已付款" : "未付款");

                // Order line items are rendered by HtmlContent from the order id.
                temp = temp.Replace("$misazo_orderprolist$", HtmlContent.GetOrderProList(orderInfo.OrderId));

                temp = temp.Replace("$misazo_pointsdonation$", orderInfo.PointsDonation.ToString());

                // A DeliveryMode with only AutoId set serves as the lookup key for the mode's
                // name.
                DeliveryMode _deliveryMode = new DeliveryMode();
                _deliveryMode.AutoId = orderInfo.ShipingModeId;
                temp = temp.Replace("$misazo_deliverymodename$", MisaZo.Logic.Shop.GetDeliveryModeNameByAutoId(_deliveryMode));

                // Unlike the third cart step, the delivery fee is the value stored on the order,
                // not a new calculation.
                deliveryFee = orderInfo.DeliveryFee;

                temp = temp.Replace("$misazo_deliveryfee$", deliveryFee.ToString("0.00"));

                temp = temp.Replace("$misazo_paymodename$", HtmlContent.GetOrderPayModeName(orderInfo.OrderId));

                temp = temp.Replace("$misazo_totalprice$", orderInfo.TotalCost.ToString("0.00"));

                // Consignee fields are HTML-encoded. Filling $misazo_address$ and $misazo_email$
                // here stops ReplaceFootInfo from putting the shop's address and email into those
                // slots.
                temp = temp.Replace("$misazo_username$", HttpUtility.HtmlEncode(orderInfo.ConsigneeName));

                temp = temp.Replace("$misazo_tel$", HttpUtility.HtmlEncode(orderInfo.Telephone));

                temp = temp.Replace("$misazo_address$", HttpUtility.HtmlEncode(orderInfo.Address));

                temp = temp.Replace("$misazo_zipcode$", HttpUtility.HtmlEncode(orderInfo.ZipCode));

                temp = temp.Replace("$misazo_email$", HttpUtility.HtmlEncode(orderInfo.Email));

                temp = temp.Replace("$misazo_cellphone$", HttpUtility.HtmlEncode(orderInfo.CellPhone));
            }

            // Closing tags are removed, so the powered-by link can only be added in place.
            temp = temp.Replace("</body>", "").Replace("</html>", "");

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // Footer pass; its address and email tokens only remain when no order was found.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Only the in-place branch can add the link here.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteArticleList
        public static string WriteArticleList(string typeName,string listTag,string templateFilePath)
        {
            // Receives the article count for the pager.
            int pageNumber = 0;

            // Generic article list. The caller supplies the template path, the token that receives
            // the list, and the type name passed to GetArticleListByTypeName.
            string temp = ReadTemplate(templateFilePath);

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());

            // listTag is used as a literal search string, so it must match the token text in the
            // template exactly, dollar signs included.
            temp = temp.Replace(listTag, HtmlContent.GetArticleListByTypeName(typeName, out pageNumber));

            // Runs after the list call, which set pageNumber through its out parameter.
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(pageNumber));

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // Footer pass after the list; this page fills no $misazo_notice$ or
            // $misazo_ordernotice$.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteNewsListFile
        public static string WriteNewsListFile()
        {
            // Receives the news count for the pager.
            int pageNumber = 0;

            // News list page.
            string temp = ReadTemplate("/Template/newslist.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());

            // GetNews sets pageNumber; the pager below depends on it.
            temp = temp.Replace("$misazo_newslist$", HtmlContent.GetNews(out pageNumber));

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(pageNumber));

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_brand$", HtmlProduct.GetIndexBrand());

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp =temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // Footer pass after the news list and pager.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteNewsInfoFile
        public static string WriteNewsInfoFile()
        {
            // The news item is dereferenced directly below, so GetNewsInfo must return an object.
            News data = HtmlContent.GetNewsInfo();

            // Shares the news detail template with WriteActivityInfoFile.
            string temp = ReadTemplate("/Template/newsdetails.html");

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

            temp = temp.Replace("$misazo_newstitle$", data.Title);

            // News content is inserted raw, so stored markup renders.
            temp = temp.Replace("$misazo_newscontent$", data.Content);

            // The adding time uses the server culture's default format, unlike article pages,
            // which use "yyyy-MM-dd".
            temp = temp.Replace("$misazo_newstime$", data.AddingTime.ToString());

            // The view count is shown as stored; nothing here increments it.
            temp = temp.Replace("$misazo_viewnum$", data.ViewNumber.ToString());

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            temp = temp.Replace("$misazo_publisher$", data.Publisher);

            // Publisher and origin come from the news item; the activity page fills these slots
            // with the site name and an empty string instead.
            temp = temp.Replace("$misazo_origin$", data.Origin);

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // Footer pass after the news content.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteArticleInfoFile
        public static string WriteArticleInfoFile(string typeName,string templateFilePath,string drugTitleTag,string biddingTileTag,string drugContentTag,string biddingContentTag)
        {
            // The article is looked up by HtmlContent and used without a null check.
            Article data = HtmlContent.GetArticle();

            // The caller supplies the template path, so one method serves several article layouts.
            string temp = ReadTemplate(templateFilePath);

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());

            // The type name is compared by exact ordinal string equality with a fixed Chinese type
            // name. Only that type uses the drug title and content tags; any other type name,
            // including a different spelling, uses the bidding tags.
            if (typeName.Equals("医药宝典"))
            {
                temp = temp.Replace(drugTitleTag, data.Title);

                // Both branches format the adding time as four-digit year, two-digit month and
                // two-digit day separated by hyphens.
                temp = temp.Replace("$misazo_addingtime$", data.AddingTime.ToString("yyyy-MM-dd"));

                temp = temp.Replace(drugContentTag, data.Content);
            }
            else
            {
                // The parameter named biddingTileTag is the tag for titles of non-matching types;
                // the unused pair of tags stays in the template.
                temp = temp.Replace(biddingTileTag, data.Title);

                temp = temp.Replace("$misazo_addingtime$", data.AddingTime.ToString("yyyy-MM-dd"));

                temp = temp.Replace(biddingContentTag, data.Content);                           
            }

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            // This page returns right after the footer pass, so the alias tokens,
            // $misazo_cartsummary$ and $misazo_powered$ are not handled here.
            temp = ReplaceFootInfo(temp);
            
            return temp;
        }

    

        // WriteUserLoginFile
        public static string WriteUserLoginFile()
        {
            // Login page; only the shared page chrome, no member data.
            string temp = ReadTemplate("/Template/userlogin.html");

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

            // Footer pass.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // SplitCustomAttributes
        public static string SplitCustomAttributes(string attributes)
        {
            // Returned when the attribute string is empty.
            string noneValue = string.Empty;

            StringBuilder customAttribute = new StringBuilder();

            // The input format is "name:value|name:value". For example, "Color:Red|Size:L" gives
            // two list items, each with a bold name followed by a full-width colon and then the
            // value. A null input throws NullReferenceException at Length.
            if (attributes.Length > 0)
            {
                // The string is split again on each pass and for each part; the result is the
                // same, only the work is repeated.
                for (int i = 0; i < attributes.Split('|').Length; i++)
                {
                    customAttribute.Append("<li><span class=\"fbold\">");
                    // Text before the first ':' becomes the label. Names and values are inserted
                    // unencoded.
                    customAttribute.Append(attributes.Split('|')[i].Split(':')[0] + "：");
                    // Index 1 takes only the text between the first and second ':', so "a:b:c"
                    // shows "b". A part with no ':', or an empty part from a trailing '|', throws
                    // IndexOutOfRangeException here.
                    customAttribute.Append("</span>" + attributes.Split('|')[i].Split(':')[1] + "</li>\r\n");
                }
                return customAttribute.ToString();
            }
            else
            {
                return noneValue;
            }
        }

        // WriteFindBackPwdInfo
        public static string WriteFindBackPwdInfo()
        {
            // Password recovery page with the shared page chrome only.
            string temp = ReadTemplate("/Template/FindPassword.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            temp =temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));          

            // Footer pass.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteMemberInfo
        public static string WriteMemberInfo()
        {
           // The new Member is replaced on the next line by whatever GetMemberInfo returns, so a
           // null result throws at the first property access below.
           Member data = new Member();

           data = HtmlUser.GetMemberInfo();

           // Member profile form on the same userinfo.html template that WriteUserInfoFile uses;
           // only this method fills the member fields.
           string temp = ReadTemplate("/Template/userinfo.html");

           temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

           temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

           temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

           temp = temp.Replace("$misazo_author$", "MisaZo Team");

           temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

           temp = temp.Replace("$misazo_Navigation$", HtmlContent.NavText());

           temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

           temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

           temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());

           temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

           // Every member value is converted with ToString and HTML-encoded, so any profile field
           // that is null throws NullReferenceException before encoding.
           temp = temp.Replace("$misazo_memberId$", HttpUtility.HtmlEncode(data.MemberId.ToString()));
            
           // Password and hint answer slots are always emptied, so stored values for those two
           // fields never reach the page.
           temp = temp.Replace("$misazo_Password$", string.Empty);

           temp = temp.Replace("$misazo_PwdHint$", HttpUtility.HtmlEncode(data.PwdHint.ToString()));

           temp = temp.Replace("$misazo_PwdHintAnswer$", string.Empty);

           temp = temp.Replace("$misazo_Email$", HttpUtility.HtmlEncode(data.Email.ToString()));

           temp = temp.Replace("$misazo_FullName$", HttpUtility.HtmlEncode(data.FullName.ToString()));

           // The birthday uses the server culture's default date format before encoding.
           temp = temp.Replace("$misazo_BirthDay$", HttpUtility.HtmlEncode(data.BirthDay.ToString()));

           temp = temp.Replace("$misazo_Introduction$", HttpUtility.HtmlEncode(data.Introduction.ToString()));

           temp = temp.Replace("$misazo_QQ$", HttpUtility.HtmlEncode(data.QQ.ToString()));

           temp = temp.Replace("$misazo_Msn$", HttpUtility.HtmlEncode(data.Msn.ToString()));

           temp = temp.Replace("$misazo_Telephone$", HttpUtility.HtmlEncode(data.Telephone.ToString()));

           temp = temp.Replace("$misazo_CellPhone$", HttpUtility.HtmlEncode(data.CellPhone.ToString()));

           temp = temp.Replace("$misazo_ZipCode$", HttpUtility.HtmlEncode(data.ZipCode.ToString()));

           temp = temp.Replace("$misazo_Address$", HttpUtility.HtmlEncode(data.Address.ToString()));

           temp = temp.Replace("$misazo_OtherContactMethod$", HttpUtility.HtmlEncode(data.OtherContactMethod.ToString()));

           temp = temp.Replace("$misazo_CompanyName$", HttpUtility.HtmlEncode(data.CompanyName.ToString()));

           temp = temp.Replace("$misazo_FirmContactMethod$", HttpUtility.HtmlEncode(data.FirmContactMethod.ToString()));

           temp = temp.Replace("$misazo_Fax$", HttpUtility.HtmlEncode(data.Fax.ToString()));

           temp = temp.Replace("$misazo_FirmIntroduction$", HttpUtility.HtmlEncode(data.FirmIntroduction.ToString()));

           temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

           temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

           temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

           temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

           temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

           temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

           temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

           // Footer pass. Filling $misazo_Fax$ earlier does not affect the footer's $misazo_fax$,
           // because Replace is case-sensitive.
           temp = ReplaceFootInfo(temp);

           temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

           temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

           temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

           temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

           // Same powered-by rule.
           if (temp.Contains("$misazo_powered$"))
           {
               if (Regex.IsMatch(temp, powerPattern))
               {
                   temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
               }
               else
               {
                   temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
               }
           }
           else
           {
               temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
           }
            return temp;            
        }

        // WriteUserRegFile
        public static string WriteUserRegFile()
        {
            // Registration page with the shared page chrome only.
            string temp = ReadTemplate("/Template/userreg.html");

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
            
            // Footer pass.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteUserInfoFile
        public static string WriteUserInfoFile()
        {
            // Reads the same userinfo.html as WriteMemberInfo but fills none of the member field
            // tokens, so those remain in the output as written.
            string temp = ReadTemplate("/Template/userinfo.html");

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

            // Footer pass.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteUserWelcomeFile
        public static string WriteUserWelcomeFile()
        {
            // Member welcome page with the shared page chrome only.
            string temp = ReadTemplate("/Template/userwelcome.html");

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

            // Footer pass.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteUserOrderInfoFile
        public static string WriteUserOrderInfoFile()
        {
            // orderInfo is dereferenced below without a null check, so a null from
            // GetMemberOrderInfo throws NullReferenceException.
            OrderInfo orderInfo=HtmlUser.GetMemberOrderInfo();

            // Member order detail page; it shows raw stored values rather than looked-up names.
            string temp = ReadTemplate("/Template/userorderinfo.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());

            // The order line items come from HtmlUser, separately from orderInfo.
            temp = temp.Replace("$misazo_orderdetail$", HtmlUser.GetMemberOrderDetail());

            temp = temp.Replace("$misazo_orderno$", orderInfo.OrderId);

            temp = temp.Replace("$misazo_Navigation$", HtmlContent.NavText());

            // Money values use plain ToString here, not the "0.00" format of the order summary
            // page.
            temp = temp.Replace("$misazo_totalcost$", orderInfo.TotalCost.ToString());

            temp = temp.Replace("$misazo_receivesum$", orderInfo.ReceiveSum.ToString());

            temp = temp.Replace("$misazo_memberremarks$", HttpUtility.HtmlEncode(orderInfo.MemberRemarks));

            // The payment mode, status, cancel flag and paid flags are shown as their raw id or
            // Boolean text; the order summary page maps the status and payment mode to names
            // instead.
            temp = temp.Replace("$misazo_paymodename$", orderInfo.PayModeId.ToString());

            temp = temp.Replace("$misazo_orderstatus$", orderInfo.OrderStatusId.ToString());

            temp = temp.Replace("$misazo_iscanceled$", orderInfo.IsCanceled.ToString());

            temp = temp.Replace("$misazo_deliverytime$", orderInfo.DeliveryTime.ToString());

            // Free-text order fields are HTML-encoded before insertion.
            temp = temp.Replace("$misazo_consigneename$", HttpUtility.HtmlEncode(orderInfo.ConsigneeName));

            temp = temp.Replace("$misazo_address$", HttpUtility.HtmlEncode(orderInfo.Address));

            temp = temp.Replace("$misazo_zipcode$", HttpUtility.HtmlEncode(orderInfo.ZipCode));

            temp = temp.Replace("$misazo_telephone$", HttpUtility.HtmlEncode(orderInfo.Telephone));

            temp = temp.Replace("$misazo_cellphone$", HttpUtility.HtmlEncode(orderInfo.CellPhone));

            // Filling $misazo_fax$, $misazo_email$ and $misazo_address$ with order values here
            // means ReplaceFootInfo finds none of them later.
            temp = temp.Replace("$misazo_fax$", HttpUtility.HtmlEncode(orderInfo.Fax));

            temp = temp.Replace("$misazo_email$", HttpUtility.HtmlEncode(orderInfo.Email));

            // The token named addingtime receives the order's AlteringTime.
            temp = temp.Replace("$misazo_addingtime$", orderInfo.AlteringTime.ToString());

            temp = temp.Replace("$misazo_backremarks$", HttpUtility.HtmlEncode(orderInfo.BackRemarks));

            temp = temp.Replace("$misazo_expressbillcode$", HttpUtility.HtmlEncode(orderInfo.ExpressBillCode));

            temp = temp.Replace("$misazo_paidflag$", orderInfo.PaidFlag.ToString());

            temp = temp.Replace("$misazo_ispaybycard$", orderInfo.IsPayByCard.ToString());

            temp = temp.Replace("$misazo_relatingcoupons$", HttpUtility.HtmlEncode(orderInfo.RelatingCoupons));

            temp = temp.Replace("$misazo_pointsdonation$", orderInfo.PointsDonation.ToString());

            temp = temp.Replace("$misazo_pointhandled$", orderInfo.PointHandled.ToString());

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // Footer pass; the order values already occupy the shared contact tokens.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteUserOrderListFile
        public static string WriteUserOrderListFile()
        {
            // Receives the member's order count for the pager.
            int pageNumber = 0;

            // The member's order list page.
            string temp = ReadTemplate("/Template/userorderlist.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_Navigation$", HtmlContent.NavText());

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());

            // GetMemberOrderList sets pageNumber, which the next line passes to ReplacePageList.
            temp = temp.Replace("$misazo_orderlist$",HtmlUser.GetMemberOrderList(out pageNumber));

            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(pageNumber));

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));          

            // Footer pass after the list and pager.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteShipppingAddressFile
        public static string WriteShipppingAddressFile()
        {
            // result is never assigned another value; the page is returned through temp.
            string result = string.Empty;

            // The current address record is dereferenced without a null check, so
            // GetMemberAddressList must return one.
            AddressList data = HtmlUser.GetMemberAddressList();

            // Shipping address step of the checkout. It combines cart totals, payment and delivery
            // choices, the saved address fields and the final cart table.
            string temp = ReadTemplate("/Template/shippingaddress.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_orderno$", HtmlCart.GetOrderNo());

            // The order price is plain ToString here, not the "0.00" format of the cart steps.
            temp = temp.Replace("$misazo_orderprice$", HtmlCart.GetTotalCost().ToString());

            temp = temp.Replace("$misazo_pointsdonation$", HtmlCart.GetPointsDonation().ToString());

            // GetOrderProTotalNum already returns a string, so no conversion is needed.
            temp = temp.Replace("$misazo_pronum$", HtmlCart.GetOrderProTotalNum());

            temp = temp.Replace("$misazo_paymode$", HtmlCart.GetPayModeByRadioButton());

            temp = temp.Replace("$misazo_deliverymode$", HtmlCart.GetDeliveryModeByRadioButton());

            temp = temp.Replace("$misazo_addressoption$", HtmlUser.GetMemberAddressOption());

            // Address fields are HTML-encoded. $misazo_address$, $misazo_email$ and $misazo_fax$
            // are filled here, so ReplaceFootInfo does not put the shop's values into them.
            temp = temp.Replace("$misazo_address$", HttpUtility.HtmlEncode(data.Address));

            // Consignee is passed through ToString before encoding, so a null consignee throws
            // NullReferenceException.
            temp = temp.Replace("$misazo_username$", HttpUtility.HtmlEncode(data.Consignee.ToString()));

            temp = temp.Replace("$misazo_email$", HttpUtility.HtmlEncode(data.Email));

            temp = temp.Replace("$misazo_tellphone$", HttpUtility.HtmlEncode(data.Tel));
            
            // The address's zip code goes into $misazo_postcode$, so ReplaceFootInfo's shop
            // postcode never reaches that slot on this page.
            temp = temp.Replace("$misazo_postcode$", HttpUtility.HtmlEncode(data.ZipCode));

            temp = temp.Replace("$misazo_cellphone$", HttpUtility.HtmlEncode(data.CellPhone));
            temp = temp.Replace("$misazo_fax$", HttpUtility.HtmlEncode(data.Fax));

            temp=temp.Replace("$misazo_remarks$",HttpUtility.HtmlEncode(data.Remarks));

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());



            // The list of saved addresses is markup built by HtmlUser.
            temp = temp.Replace("$misazo_addresslist$", HtmlUser.GetMemberAddressListStr());

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            // The final cart table is inserted after the address fields, so address tokens inside
            // it are not filled by the lines above.
            temp = temp.Replace("$misazo_cartinfo$", HtmlCart.FinalShowShoppingCart());

            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // Footer pass after the checkout blocks.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule; unlike the cart steps, this page keeps "</body>", so every
            // branch can place the link.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteUserCouponFile
        public static string WriteUserCouponFile()
        {
            // Receives the coupon count for the pager.
            int pageNumber = 0;

            // Member coupon list page.
            string temp = ReadTemplate("/Template/usercoupon.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            // GetMemberCoupon sets pageNumber before the pager line reads it.
            temp = temp.Replace("$misazo_couponlist$", HtmlUser.GetMemberCoupon(out pageNumber));

            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(pageNumber));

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

            // Footer pass after the list and pager.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteUserAddressFile
        public static string WriteUserAddressFile()
        {
            // Left unassigned here; the out argument of GetAddList assigns it before
            // ReplacePageList reads it.
            int pageNumber;

            // The address record is dereferenced without a null check.
            AddressList data = HtmlUser.GetMemberAddressList();

            // Member address book page: an edit form filled from one address, plus a paged list of
            // addresses.
            string temp = ReadTemplate("/Template/useraddress.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            // This overload of GetMemberAddressOption is called without an area id; the update
            // page passes one.
            temp = temp.Replace("$misazo_addressoption$", HtmlUser.GetMemberAddressOption());

            // The address fields are HTML-encoded before insertion.
            temp = temp.Replace("$misazo_consignee$", HttpUtility.HtmlEncode(data.Consignee));

            temp = temp.Replace("$misazo_Navigation$",HtmlContent.NavText());

            temp = temp.Replace("$misazo_zipcode$", HttpUtility.HtmlEncode(data.ZipCode));

            temp = temp.Replace("$misazo_cellphone$", HttpUtility.HtmlEncode(data.CellPhone));

            // The address list goes into the token named $misazo_couponlist$, which the address
            // template uses for this list.
            temp = temp.Replace("$misazo_couponlist$", HtmlUser.GetAddList(out pageNumber));

            // The pager uses the count returned by GetAddList.
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(pageNumber));

            temp = temp.Replace("$misazo_fax$", HttpUtility.HtmlEncode(data.Fax));

            temp = temp.Replace("$misazo_tel$", HttpUtility.HtmlEncode(data.Tel));

            // Filling $misazo_address$ and $misazo_email$ here keeps ReplaceFootInfo's shop values
            // out of those slots.
            temp = temp.Replace("$misazo_address$", HttpUtility.HtmlEncode(data.Address));

            temp = temp.Replace("$misazo_email$", HttpUtility.HtmlEncode(data.Email));

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // Footer pass after the form and list.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteUpdateUserAddressFile
        public static string WriteUpdateUserAddressFile()
        {
            // Assigned through GetAddList's out argument before use.
            int pageNumber;

            // The address being edited; used without a null check.
            AddressList data = HtmlUser.GetMemberAddressList();

            // The address update form is read from Demo.html, unlike the address book page's
            // useraddress.html.
            string temp = ReadTemplate("/Template/Demo.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            // The address's DeliveryAreaId is passed to the option builder.
            temp = temp.Replace("$misazo_addressoption$", HtmlUser.GetMemberAddressOption(data.DeliveryAreaId));

            temp = temp.Replace("$misazo_consignee$", HttpUtility.HtmlEncode(data.Consignee));

            // The AutoId of the address goes into the form, so a submission can refer to the
            // record.
            temp = temp.Replace("$misazo_autoid$", data.AutoId.ToString());

            temp = temp.Replace("$misazo_Navigation$", HtmlContent.NavText());

            temp = temp.Replace("$misazo_zipcode$", HttpUtility.HtmlEncode(data.ZipCode));

            temp = temp.Replace("$misazo_cellphone$", HttpUtility.HtmlEncode(data.CellPhone));

            // As on the address book page, the list fills $misazo_couponlist$.
            temp = temp.Replace("$misazo_couponlist$", HtmlUser.GetAddList(out pageNumber));

            // The pager follows the list call that sets its count.
            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(pageNumber));

            temp = temp.Replace("$misazo_fax$", HttpUtility.HtmlEncode(data.Fax));

            temp = temp.Replace("$misazo_tel$", HttpUtility.HtmlEncode(data.Tel));

            temp = temp.Replace("$misazo_address$", HttpUtility.HtmlEncode(data.Address));

            temp = temp.Replace("$misazo_email$", HttpUtility.HtmlEncode(data.Email));

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // Footer pass after the form and list.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteUserItemShortageFile
        public static string WriteUserItemShortageFile()
        {
            // Receives the shortage record count for the pager.
            int pageNumber=0;

            // Member item shortage page.
            string temp = ReadTemplate("/Template/useritemshortage.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            // GetMemberItemShortage sets pageNumber before the pager line.
            temp = temp.Replace("$misazo_itemshortage$", HtmlUser.GetMemberItemShortage(out pageNumber));

            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(pageNumber));            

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

            // Footer pass after the list and pager.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteUserMessageFile
        public static string WriteUserMessageFile()
        {
            // Assigned by GetMemberMessage's out argument before use.
            int pageNumber;

            // Member message page with a paged message list and a message type selector.
            string temp = ReadTemplate("/Template/usermessage.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());

            // The bottom navigation is filled before the pager is inserted; ReplacePageList fills
            // the pager's own $misazo_navbottom$, so the pager block still gets it.
            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            // The message list call sets pageNumber for the pager.
            temp = temp.Replace("$misazo_message$", HtmlUser.GetMemberMessage(out pageNumber));

            temp = temp.Replace("$misazo_Navigation$", HtmlContent.NavText());

            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(pageNumber));

            // The message type options are markup built by HtmlUser.
            temp = temp.Replace("$misazo_messagetype$",HtmlUser.GetMessageType());

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // Footer pass.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteUserProCommentFile
        public static string WriteUserProCommentFile()
        {
            // Assigned by the comment list call's out argument.
            int pageNumber;

            // Member product comment page.
            string temp = ReadTemplate("/Template/userprocomment.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            // GetUserProCommend sets the count before the pager is built.
            temp = temp.Replace("$misazo_procomment$", HtmlUser.GetUserProCommend(out pageNumber));

            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(pageNumber));            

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

            // Footer pass.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteUserPayRecordFile
        public static string WriteUserPayRecordFile()
        {
            // Receives the payment record count for the pager.
            int pageNumber=0;

            // Member payment record page.
            string temp = ReadTemplate("/Template/userpayrecord.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());

            // GetMemberPayRecord sets pageNumber, which the next line uses.
            temp = temp.Replace("$misazo_userpayrecord$", HtmlUser.GetMemberPayRecord(out pageNumber));

            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(pageNumber));                        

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

            // Footer pass.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteUserCollectionFile
        public static string WriteUserCollectionFile()
        {
            // Assigned by GetMemberCollection's out argument.
            int pageNumber;

            // Member collection page.
            string temp = ReadTemplate("/Template/usercollection.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());            

            // The collection list comes from HtmlProduct, and its count drives the pager.
            temp = temp.Replace("$misazo_collection$", HtmlProduct.GetMemberCollection(out pageNumber));

            temp = temp.Replace("$misazo_Navigation$", HtmlContent.NavText());

            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(pageNumber));

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // Footer pass.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WritePayFile
        public static string WritePayFile()
        {
            // The order to pay for comes from HtmlPay and is dereferenced without a null check.
            OrderInfo data = HtmlPay.GetPayList();

            // Payment page for one order.
            string temp = ReadTemplate("/Template/pay.html");

            temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

            temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

            temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            // The order id is inserted raw, without encoding.
            temp = temp.Replace("$misazo_orderno$", data.OrderId);

            // The goods price is the order total minus the delivery fee, unformatted. For example,
            // 130 − 15 gives 115.
            temp = temp.Replace("$misazo_orderprice$", (data.TotalCost-data.DeliveryFee).ToString());

            temp = temp.Replace("$misazo_deliveryprice$", data.DeliveryFee.ToString());

            // The amount due is worked out by HtmlPay from the order id and the stored total, and
            // inserted as the string it returns.
            temp = temp.Replace("$misazo_paytotalcost$",HtmlPay.GetPayTotalCost(data.OrderId,data.TotalCost));

            temp = temp.Replace("$misazo_sumprice$", data.TotalCost.ToString());

            // The payment mode slot receives the numeric mode id, not a name.
            temp = temp.Replace("$misazo_paymode$", data.PayModeId.ToString());

            temp = temp.Replace("$misazo_navbottom$", HtmlContent.GetNavItems());

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            temp = temp.Replace("$misazo_headermenu$",HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_notice$", HtmlContent.GetSiteInfo.Notice);

            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // Footer pass.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

            temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

            // Same powered-by rule.
            if (temp.Contains("$misazo_powered$"))
            {
                if (Regex.IsMatch(temp, powerPattern))
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
                else
                {
                    temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                }
            }
            else
            {
                temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
            }
            return temp;
        }

        // WriteUserCenterFile
        public static string WriteUserCenterFile()
        {
            // conf holds the configuration for the site name and notice lines below.
            MisaZo.Entity.Config conf = HtmlContent.GetSiteInfo;

            // A Member with only MemberId set, from the cookie, serves as the lookup key.
            Member m_Entity = new Member();

            m_Entity.MemberId = MisaZoCookie.ReadMemberId();

            // The member row is read straight from a DataSet rather than through HtmlUser.
            DataSet ds = MisaZo.Logic.Shop.GetMemberByMemberId(m_Entity);

            // The template is read before the check, so if no member row is found the raw
            // template, with every token still in place, is returned.
            string temp = ReadTemplate("/Template/usercenter.html");

            // Every replacement, the footer pass and the powered-by step included, runs only when
            // CheckDataSet accepts the result.
            if (Util.CheckDataSet(ds))
            {
                // Only the first row of the first table is used.
                DataRow dr = ds.Tables[0].Rows[0];
                MemberRank m_rank = new MemberRank();
                // RankId is parsed as an integer; a DBNull or non-numeric value throws
                // FormatException.
                m_rank.AutoId = int.Parse(dr["RankId"].ToString());

                temp = temp.Replace("$misazo_title$", HtmlContent.GetSiteInfo.title);

                temp = temp.Replace("$misazo_keywords$", HtmlContent.GetSiteInfo.keywords);

                temp = temp.Replace("$misazo_description$", HtmlContent.GetSiteInfo.description);

                // The member id shown is read from the cookie again and HTML-encoded.
                temp = temp.Replace("$misazo_memberId$", HttpUtility.HtmlEncode(MisaZoCookie.ReadMemberId()));

                temp = temp.Replace("$misazo_sitename$", conf.siteName);

                temp = temp.Replace("$misazo_Navigation$", HtmlContent.NavText());

                // The last login time is parsed in the server culture and formatted as four-digit
                // year, month, day, 24-hour hour, minute and second, each followed by a literal
                // Chinese unit character.
                temp = temp.Replace("$misazo_LastLogingTime$", DateTime.Parse(dr["LastLogingTime"].ToString()).ToString("yyyy年MM月dd日 HH时mm分ss秒"));

                // The rank's display name is looked up from the parsed rank id.
                temp = temp.Replace("$misazo_RankId$", MisaZo.Logic.Shop.GetRankNameByRankId(m_rank));

                // "$misazo_Notice$" and "$misazo_notice$", filled further down, are distinct
                // tokens, because Replace is case-sensitive; both receive the site notice.
                temp = temp.Replace("$misazo_Notice$", conf.Notice);

                // The balance is parsed as a decimal and shown with two decimals, so a stored 12.5
                // becomes "12.50"; a non-numeric value throws FormatException.
                temp = temp.Replace("$misazo_AccountBalance$", decimal.Parse(dr["AccountBalance"].ToString()).ToString("0.00"));

                // Points are shown exactly as stored.
                temp = temp.Replace("$misazo_PointNum$", dr["PointNum"].ToString());

                temp = temp.Replace("$misazo_author$", "MisaZo Team");

                temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

                temp = temp.Replace("$misazo_logo$", HtmlContent.GetSiteInfo.Logo);

                temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

                // This second identical replacement finds no tokens, because the line above
                // already replaced them all.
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

                // Footer pass. $misazo_sitename$ was already filled from conf above, so the
                // footer's site name line has nothing left to replace here.
                temp = ReplaceFootInfo(temp);

                temp = temp.Replace("$misazo_siteurl$", HtmlContent.GetSiteInfo.SiteDomain);

                temp = temp.Replace("$misazo_sitename$", HtmlContent.GetSiteInfo.siteName);

                temp = temp.Replace("$misazo_siteicp$", HtmlContent.GetSiteInfo.SitePollCode);

                temp = temp.Replace("$misazo_sitecount$", HtmlContent.GetSiteInfo.OuterStatisticCode);

                // Same powered-by rule, applied only when the member row was found.
                if (temp.Contains("$misazo_powered$"))
                {
                    if (Regex.IsMatch(temp, powerPattern))
                    {
                        temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                    }
                    else
                    {
                        temp = temp.Replace("$misazo_powered$", "<a target='_blank'  title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>");
                    }
                }
                else
                {
                    temp = temp.Replace("</body>", "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a></body>");
                }
            }

            // Either the filled page or, when no member row was found, the untouched template.
            return temp;
        }

    }
}
