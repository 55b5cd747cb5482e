/*
 * Builds a Pager for the current request. The page count comes from the record count at 16 per
 * page, the current page comes from the Page query parameter clamped into range, and every link
 * keeps the other query parameters.
 */
using System.Text;
using System.Web;

namespace MisaZo.Common
{
    /// <summary>
    /// 前台列表分页：页码参数为Page，每页16条
    /// </summary>
    public static class HtmlPager
    {
        private const int PageSize = 16;

        public static Pager GetPager(int recordCount)
        {
            Pager pager = new Pager();
            pager.RecordCount = recordCount;
            pager.PageSize = PageSize;
            // Rounds up: 33 records give 2 full pages plus 1, so 3 pages, while 32 records give
            // exactly 2.
            pager.PageCount = recordCount % PageSize == 0 ? recordCount / PageSize : recordCount / PageSize + 1;
            // Zero records still yield one page, so the clamping below always has a valid target.
            if (pager.PageCount < 1) pager.PageCount = 1;
            int pageIndex = Util.GetPageParamsAndToInt("Page");
            if (pageIndex < 1) pageIndex = 1;
            if (pageIndex > pager.PageCount) pageIndex = pager.PageCount;
            pager.PageIndex = pageIndex;

            pager.FristPage = GetUrl(1);
            pager.PrevPage = GetUrl(pageIndex > 1 ? pageIndex - 1 : 1);
            pager.NextPage = GetUrl(pageIndex < pager.PageCount ? pageIndex + 1 : pager.PageCount);
            pager.LastPage = GetUrl(pager.PageCount);

            // 当前页前后各显示5个页码
            int start = pageIndex - 5 > 1 ? pageIndex - 5 : 1;
            int end = pageIndex + 5 < pager.PageCount ? pageIndex + 5 : pager.PageCount;
            StringBuilder builder = new StringBuilder();
            for (int i = start; i <= end; i++)
            {
                if (i == pageIndex)
                {
                    builder.Append("<span class=\"current\">" + i + "</span> ");
                }
                else
                {
                    builder.Append("<a href=\"" + GetUrl(i) + "\">" + i + "</a> ");
                }
            }
            pager.ListPage = builder.ToString();
            return pager;
        }

        // 保留当前地址的其它参数，只替换Page
        private static string GetUrl(int page)
        {
            HttpRequest request = HttpContext.Current.Request;
            StringBuilder url = new StringBuilder(request.Path);
            url.Append("?");
            foreach (string key in request.QueryString.AllKeys)
            {
                // Null keys, which come from value-only parameters, are dropped, as is Page in any
                // letter case, so only the new Page value remains. For example, ?cat=2&page=5
                // becomes ?cat=2&Page=3.
                if (key == null || key.ToLower() == "page") continue;
                url.Append(HttpUtility.UrlEncode(key) + "=" + HttpUtility.UrlEncode(request.QueryString[key]) + "&");
            }
            url.Append("Page=" + page);
            return url.ToString();
        }
    }
}
