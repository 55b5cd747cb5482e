/*
 * Produces the member-centre pages. Each Write method reads a template from /Template, fills any
 * page-specific placeholders from HtmlUser or the shop logic layer, and returns the text through
 * ReplaceMemberPageInfo. That helper fills the shared placeholders (site data, navigation, member
 * ID, cart, notices, adverts and footer) and adds the powered-by link. On paged pages, the list
 * call's out count feeds ReplacePageList, so the list placeholder must be replaced first.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Text.RegularExpressions;
using MisaZo.Common;
using MisaZo.Entity;

namespace MisaZo.Web.Html
{
    public partial class ProduceHtmlPage
    {
        // 会员页面的页头、页脚标记
        private static string ReplaceMemberPageInfo(string temp)
        {
            // GetSiteInfo is read once here, and its fields are reused for title, keywords, logo,
            // notice and site data below.
            MisaZo.Entity.Config conf = HtmlContent.GetSiteInfo;

            temp = temp.Replace("$misazo_title$", conf.title);

            temp = temp.Replace("$misazo_keywords$", conf.keywords);

            temp = temp.Replace("$misazo_description$", conf.description);

            temp = temp.Replace("$misazo_author$", "MisaZo Team");

            temp = temp.Replace("$misazo_copyright$", "MisaZo网店系统");

            temp = temp.Replace("$misazo_Navigation$", HtmlContent.NavText());

            // The cookie's member ID is HTML-encoded before it goes into the page.
            temp = temp.Replace("$misazo_memberId$", HttpUtility.HtmlEncode(MisaZoCookie.ReadMemberId()));

            temp = temp.Replace("$misazo_logo$", conf.Logo);

            temp = temp.Replace("$misazo_optioncategory$", HtmlProduct.GetCategorySelectOption());

            temp = temp.Replace("$misazo_marqueepro$", HtmlProduct.GetMarqueePro());

            temp = temp.Replace("$misazo_HeadInfo$", HtmlContent.MemberInfo());

            temp = temp.Replace("$misazo_headermenu$", HtmlProduct.GetHeaderMenuList());

            temp = temp.Replace("$misazo_helpbottom$", HtmlContent.GetHelpBottom());

            temp = temp.Replace("$misazo_notice$", conf.Notice);

            temp = temp.Replace("$misazo_ordernotice$", HtmlOrder.GetFinishedOrderInfo());

            temp = temp.Replace("$misazo_cartsummary$", HtmlCart.GetCartSummary());

            // The advert helper receives the placeholder text itself as its key. The fragment is
            // built even when the template lacks that placeholder.
            temp = temp.Replace("$misazo_uppercolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_uppercolumn$"));

            temp = temp.Replace("$misazo_middlecolumn$", HtmlContent.GetAdvertisementShowInfo("$misazo_middlecolumn$"));

            // Any $misazo_siteurl$, $misazo_sitename$, $misazo_siteicp$ or $misazo_sitecount$ that
            // ReplaceFootInfo inserts is still filled, because those replacements come after this
            // line.
            temp = ReplaceFootInfo(temp);

            temp = temp.Replace("$misazo_siteurl$", conf.SiteDomain);

            temp = temp.Replace("$misazo_sitename$", conf.siteName);

            temp = temp.Replace("$misazo_siteicp$", conf.SitePollCode);

            temp = temp.Replace("$misazo_sitecount$", conf.OuterStatisticCode);

            string powered = "<a target='_blank' title=\"" + "MisaZo网店系统最具有价值的网上开店软件" + "\"  href='" + "http://www.shop-vendor.example" + "'>" + "Powered By MisaZo" + "</a>";
            // The link replaces the placeholder only when the placeholder is present and the text
            // does not match powerPattern. Otherwise the link is put before each </body>, and a
            // template with no </body> gets no link.
            if (temp.Contains("$misazo_powered$") && !Regex.IsMatch(temp, powerPattern))
            {
                temp = temp.Replace("$misazo_powered$", powered);
            }
            else
            {
                temp = temp.Replace("</body>", powered + "</body>");
            }
            return temp;
        }

        // WriteRegAgreement
        public static string WriteRegAgreement()
        {
            string temp = ReadTemplate("/Template/regagreement.html");

            temp = temp.Replace("$misazo_regagreement$", HtmlContent.GetSiteInfo.RegistrationAgreement);

            return ReplaceMemberPageInfo(temp);
        }

        // WriteSiteNote
        public static string WriteSiteNote()
        {
            return ReplaceMemberPageInfo(ReadTemplate("/Template/useraddsitenote.html"));
        }

        // WriteReplySiteNote
        public static string WriteReplySiteNote()
        {
            string temp = ReadTemplate("/Template/useraddresitenote.html");

            // Id comes from the request, and the whole title is encoded after the prefix is added.
            // For example, Hello becomes Re:Hello.
            ReSiteNote rsn = MisaZo.Logic.Shop.GetReSiteNote(Util.GetPageParamsAndToInt("Id"));

            temp = temp.Replace("$misazo_sitenotetitle$", HttpUtility.HtmlEncode("Re:" + rsn.Title));

            return ReplaceMemberPageInfo(temp);
        }

        // WriteUserSiteNoteList
        public static string WriteUserSiteNoteList()
        {
            int recordCount = 0;

            string temp = ReadTemplate("/Template/usersitenote.html");

            // false selects sent notes, and this call sets recordCount, so it must run before the
            // pager line.
            temp = temp.Replace("$misazo_sitenotelist$", HtmlUser.GetUserSiteNoteList(false, out recordCount));

            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(recordCount));

            return ReplaceMemberPageInfo(temp);
        }

        // WriteUserReSiteNoteList
        public static string WriteUserReSiteNoteList()
        {
            int recordCount = 0;

            string temp = ReadTemplate("/Template/userresitenote.html");

            // true selects received notes, whose rows get reply links and Type=Re.
            temp = temp.Replace("$misazo_sitenotelist$", HtmlUser.GetUserSiteNoteList(true, out recordCount));

            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(recordCount));

            return ReplaceMemberPageInfo(temp);
        }

        // WriteUserSiteNoteDetails
        public static string WriteUserSiteNoteDetails()
        {
            string temp = ReadTemplate("/Template/usersitenotedetails.html");

            temp = temp.Replace("$misazo_sitenotedetails$", HtmlUser.GetUserSiteNoteDetails());

            return ReplaceMemberPageInfo(temp);
        }

        // WriteUserPointFile
        public static string WriteUserPointFile()
        {
            // RankId and PointNum come from GetMemberDetails, which leaves them unset when no
            // member row is found.
            Member m = HtmlUser.GetMemberDetails(MisaZoCookie.ReadMemberId());

            MemberRank mr = new MemberRank();

            mr.AutoId = m.RankId;

            string temp = ReadTemplate("/Template/userpoint.html");

            temp = temp.Replace("$misazo_PointNum$", m.PointNum.ToString());

            // A RankId of 0 or below shows the ordinary-member label without a lookup. A positive
            // RankId is looked up through the rank's AutoId, so RankId 3 queries rank 3.
            temp = temp.Replace("$misazo_RankName$", m.RankId > 0 ? MisaZo.Logic.Shop.GetRankNameByRankId(mr) : "普通会员");

            return ReplaceMemberPageInfo(temp);
        }

        // WriteUserPointLogFile
        public static string WriteUserPointLogFile()
        {
            int recordCount = 0;

            string temp = ReadTemplate("/Template/userpointlog.html");

            temp = temp.Replace("$misazo_pointlog$", HtmlUser.GetUserPointLog(out recordCount));

            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(recordCount));

            return ReplaceMemberPageInfo(temp);
        }

        // WriteUserRechargeFile
        public static string WriteUserRechargeFile()
        {
            string temp = ReadTemplate("/Template/userrecharge.html");

            // The balance is formatted with two decimals. For example, 12.5 becomes 12.50.
            temp = temp.Replace("$misazo_AccountBalance$", HtmlUser.GetMemberDetails(MisaZoCookie.ReadMemberId()).AccountBalance.ToString("0.00"));

            return ReplaceMemberPageInfo(temp);
        }

        // WriteUserRechargeListFile
        public static string WriteUserRechargeListFile()
        {
            int recordCount = 0;

            string temp = ReadTemplate("/Template/userrechargelist.html");

            // Pay records follow the same list-then-count order as the other paged pages.
            temp = temp.Replace("$misazo_userpayrecord$", HtmlUser.GetMemberPayRecord(out recordCount));

            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(recordCount));

            return ReplaceMemberPageInfo(temp);
        }

        // WriteUserBindMobileFile
        public static string WriteUserBindMobileFile()
        {
            string smsCellPhone = string.Empty;

            // Only smsCellPhone is taken from the row. When no row is found, the placeholder
            // becomes an empty string.
            using (DataSet ds = MisaZo.Logic.Shop.GetMemberSmsCellPhoneAndSmsConfirmPay(MisaZoCookie.ReadMemberId()))
            {
                if (Util.CheckDataSet(ds))
                {
                    smsCellPhone = ds.Tables[0].Rows[0]["smsCellPhone"].ToString();
                }
            }

            string temp = ReadTemplate("/Template/userbindmobile.html");

            temp = temp.Replace("$misazo_smscellphone$", HttpUtility.HtmlEncode(smsCellPhone));

            return ReplaceMemberPageInfo(temp);
        }

        // WriteBoundComputerFile
        public static string WriteBoundComputerFile()
        {
            // These templates need only the shared placeholders.
            return ReplaceMemberPageInfo(ReadTemplate("/Template/boundcomputer.html"));
        }

        // WriteUserPasswordEditFile
        public static string WriteUserPasswordEditFile()
        {
            return ReplaceMemberPageInfo(ReadTemplate("/Template/userpasswordedit.html"));
        }

        // WriteUserPayPasswordEditFile
        public static string WriteUserPayPasswordEditFile()
        {
            return ReplaceMemberPageInfo(ReadTemplate("/Template/userpaypasswordedit.html"));
        }

        // WriteUserProInquiryFile
        public static string WriteUserProInquiryFile()
        {
            int recordCount = 0;

            string temp = ReadTemplate("/Template/userproinquiry.html");

            temp = temp.Replace("$misazo_proinquiry$", HtmlUser.GetUserProInquiry(out recordCount));

            temp = temp.Replace("$misazo_pagelist$", ReplacePageList(recordCount));

            return ReplaceMemberPageInfo(temp);
        }

        // WriteUserPromotioinList
        public static string WriteUserPromotioinList()
        {
            string temp = ReadTemplate("/Template/userpromotion.html");

            temp = temp.Replace("$misazo_promotionlist$", HtmlUser.GetUserPromotionList());

            return ReplaceMemberPageInfo(temp);
        }
    }
}
