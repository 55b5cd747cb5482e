/*
 * Generates static HTML copies of dynamic pages. Each public Gen* method picks ids through
 * GetAutoIdList: all rows, a range of ids, or those matching a filter entity. It then calls
 * GenStaticFile once per id with the dynamic page path, its query string, the target file name and
 * the ProduceHtmlPage writer. GenStaticFile rewrites the current request so the writer sees the
 * dynamic page's address and parameters, restores it afterwards, and writes the result as UTF-8.
 * Every method needs a live HttpContext.Current and renders pages one after another on that
 * request.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Web.Html
{
    /// <summary>
    /// 生成静态页面：每个页面由动态页面所用的ProduceHtmlPage.Write*生成，写入网站根目录
    /// index.html、Product_分类编号.html、ProDetail_商品编号.html、HelpInfo_编号.html、
    /// ExtraInfo_编号.html、NewsInfo_编号.html。isRefresh为false时已存在的文件不再生成。
    /// </summary>
    public class CreateStaticPageFile
    {
        // 首页
        public static void GenIndexStaticFile(bool isRefresh)
        {
            // The index page takes no parameters, so the rewritten query string is empty.
            GenStaticFile("~/Index.aspx", string.Empty, "index.html", ProduceHtmlPage.WriteIndexFile, isRefresh);
        }

        // 商品列表：全部分类
        public static void GenProductListStaticFile(bool isRefresh)
        {
            Category c = new Category();
            c.PageIndex = 0;
            GenProductListStaticFile(c, isRefresh);
        }

        // 商品列表：按添加时间选出的分类
        public static void GenProductListStaticFile(Category c, bool isRefresh)
        {
            // Only AutoId and AddingTime are selected, which are the columns GetAutoIdList reads
            // when isPublished is null. The filter entity supplies only the date window; ids are
            // unbounded.
            c.ColumnList = "[AutoId],[AddingTime]";
            foreach (int autoId in GetAutoIdList(Shop.GetCategory(c), 0, int.MaxValue, null, c.SearchBeginTime, c.SearchEndTime))
            {
                GenProductListStaticFile(autoId.ToString(), isRefresh);
            }
        }

        // 商品列表：选中的分类
        public static void GenProductListStaticFile(string[] catIdList, bool isRefresh)
        {
            foreach (string catId in catIdList)
            {
                GenProductListStaticFile(catId, isRefresh);
            }
        }

        private static void GenProductListStaticFile(string catId, bool isRefresh)
        {
            // catId reaches the writer only through the rewritten query string "cateid=…". The
            // anonymous delegate adapts WriteProductFile's two arguments to Func<string>.
            GenStaticFile("~/Product.aspx", "cateid=" + catId, "Product_" + catId + ".html", delegate { return ProduceHtmlPage.WriteProductFile(string.Empty, false); }, isRefresh);
        }

        // 商品详细页：全部已发布商品
        public static void GenProductDetailStaticFile(bool isRefresh)
        {
            // 0 to int.MaxValue covers every non-negative id. The range overload keeps only
            // published products.
            GenProductDetailStaticFile(0, int.MaxValue, isRefresh);
        }

        public static void GenProductDetailStaticFile(Product p, bool isRefresh)
        {
            // IsPublished must be selected because p.IsPublished is passed as a filter. When
            // p.IsPublished is null, products in any state are kept.
            p.ColumnList = "[AutoId],[IsPublished],[AddingTime]";
            GenProductDetailStaticFile(GetAutoIdList(Shop.GetProduct(p), 0, int.MaxValue, p.IsPublished, p.SearchBeginTime, p.SearchEndTime), isRefresh);
        }

        public static void GenProductDetailStaticFile(int startId, int endId, bool isRefresh)
        {
            Product p = new Product();
            // AddingTime is not selected because this path passes no dates. true keeps only
            // published rows.
            p.ColumnList = "[AutoId],[IsPublished]";
            p.PageIndex = 0;
            GenProductDetailStaticFile(GetAutoIdList(Shop.GetProduct(p), startId, endId, true, null, null), isRefresh);
        }

        private static void GenProductDetailStaticFile(ArrayList autoIdList, bool isRefresh)
        {
            foreach (int autoId in autoIdList)
            {
                // Example: autoId 12 renders "~/ProDetail.aspx?ProId=12" into ProDetail_12.html at
                // the site root.
                GenStaticFile("~/ProDetail.aspx", "ProId=" + autoId, "ProDetail_" + autoId + ".html", ProduceHtmlPage.WriteProDetailFile, isRefresh);
            }
        }

        // 帮助详细页
        public static void GenHelpInfoStaticFile(bool isRefresh)
        {
            GenHelpInfoStaticFile(0, int.MaxValue, isRefresh);
        }

        public static void GenHelpInfoStaticFile(HelpItems hi, bool isRefresh)
        {
            // isPublished is null here, so only the id range and the date window filter help
            // items.
            hi.ColumnList = "[AutoId],[AddingTime]";
            GenHelpInfoStaticFile(GetAutoIdList(Shop.GetHelpItems(hi), 0, int.MaxValue, null, hi.SearchBeginTime, hi.SearchEndTime), isRefresh);
        }

        public static void GenHelpInfoStaticFile(int startId, int endId, bool isRefresh)
        {
            HelpItems hi = new HelpItems();
            hi.ColumnList = "[AutoId]";
            hi.PageIndex = 0;
            // Only AutoId is read and no state is passed, so every help item in the range is
            // generated.
            GenHelpInfoStaticFile(GetAutoIdList(Shop.GetHelpItems(hi), startId, endId, null, null, null), isRefresh);
        }

        private static void GenHelpInfoStaticFile(ArrayList autoIdList, bool isRefresh)
        {
            foreach (int autoId in autoIdList)
            {
                GenStaticFile("~/HelpInfo.aspx", "helpid=" + autoId, "HelpInfo_" + autoId + ".html", ProduceHtmlPage.WriteHelpFileDetails, isRefresh);
            }
        }

        // 扩展内容(导航)页：MisaZo_NavType没有时间列，只按发布状态选
        public static void GenExtraInfoStaticFile(bool isRefresh)
        {
            GenExtraInfoStaticFile(0, int.MaxValue, isRefresh);
        }

        public static void GenExtraInfoStaticFile(NavType nt, bool isRefresh)
        {
            nt.ColumnList = "[AutoId],[IsPublished]";
            // A null nt.IsPublished keeps entries in any state. There are no date arguments, so
            // SearchBeginTime and SearchEndTime are not used.
            GenExtraInfoStaticFile(GetAutoIdList(Shop.GetNavType(nt), 0, int.MaxValue, nt.IsPublished, null, null), isRefresh);
        }

        public static void GenExtraInfoStaticFile(int startId, int endId, bool isRefresh)
        {
            NavType nt = new NavType();
            nt.ColumnList = "[AutoId],[IsPublished]";
            nt.PageIndex = 0;
            // The range overload keeps only published entries.
            GenExtraInfoStaticFile(GetAutoIdList(Shop.GetNavType(nt), startId, endId, true, null, null), isRefresh);
        }

        private static void GenExtraInfoStaticFile(ArrayList autoIdList, bool isRefresh)
        {
            foreach (int autoId in autoIdList)
            {
                GenStaticFile("~/ExtraInfo.aspx", "id=" + autoId, "ExtraInfo_" + autoId + ".html", ProduceHtmlPage.WriteExtraInfoFileDetails, isRefresh);
            }
        }

        // 新闻详细页
        public static void GenNewsInfoStaticFile(bool isRefresh)
        {
            GenNewsInfoStaticFile(0, int.MaxValue, isRefresh);
        }

        public static void GenNewsInfoStaticFile(News n, bool isRefresh)
        {
            n.ColumnList = "[AutoId],[IsPublished],[AddingTime]";
            // Like products: IsPublished and AddingTime are selected because both filters may be
            // applied.
            GenNewsInfoStaticFile(GetAutoIdList(Shop.GetNews(n), 0, int.MaxValue, n.IsPublished, n.SearchBeginTime, n.SearchEndTime), isRefresh);
        }

        public static void GenNewsInfoStaticFile(int startId, int endId, bool isRefresh)
        {
            News n = new News();
            n.ColumnList = "[AutoId],[IsPublished]";
            n.PageIndex = 0;
            // The range overload keeps only published news.
            GenNewsInfoStaticFile(GetAutoIdList(Shop.GetNews(n), startId, endId, true, null, null), isRefresh);
        }

        private static void GenNewsInfoStaticFile(ArrayList autoIdList, bool isRefresh)
        {
            foreach (int autoId in autoIdList)
            {
                // Example: autoId 7 renders "~/NewsInfo.aspx?NewsId=7" into NewsInfo_7.html.
                GenStaticFile("~/NewsInfo.aspx", "NewsId=" + autoId, "NewsInfo_" + autoId + ".html", ProduceHtmlPage.WriteNewsInfoFile, isRefresh);
            }
        }

        // 取出要生成的编号：编号在范围内，发布状态相同(isPublished不为null时)，添加日期在时间段内(两端都给出时)
        private static ArrayList GetAutoIdList(DataSet ds, int startId, int endId, bool? isPublished, DateTime? beginTime, DateTime? endTime)
        {
            ArrayList list = new ArrayList();
            // If the DataSet fails the check, the list stays empty and nothing is generated.
            if (Util.CheckDataSet(ds))
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    int autoId = Util.ChangeStrToInt(dr["AutoId"].ToString());
                    // Both ends are inclusive. For example, startId 5 and endId 7 keep 5, 6 and 7.
                    if (autoId < startId || autoId > endId)
                    {
                        continue;
                    }
                    // This comparison reads the IsPublished column, so callers that pass a
                    // non-null state must include it in ColumnList.
                    if (isPublished != null && Util.ChangeStrToBool(dr["IsPublished"].ToString()) != isPublished.Value)
                    {
                        continue;
                    }
                    // The date filter applies only when both ends are given; one end alone is
                    // ignored.
                    if (beginTime != null && endTime != null)
                    {
                        DateTime addingTime = Util.ConvertToDateTime(dr["AddingTime"].ToString()).Date;
                        // Only dates are compared, so an endTime with a time of day still includes
                        // that whole day.
                        if (addingTime < beginTime.Value.Date || addingTime > endTime.Value.Date)
                        {
                            continue;
                        }
                    }
                    list.Add(autoId);
                }
            }
            return list;
        }

        // 把当前请求改写为动态页面的地址和参数(Write*从请求中读取编号，分页链接也取自请求地址)，
        // 生成页面内容后还原请求，以UTF-8写入文件
        private static void GenStaticFile(string pagePath, string queryString, string fileName, Func<string> writeFile, bool isRefresh)
        {
            HttpContext context = HttpContext.Current;
            // Every file goes to the site root, whatever the page type.
            string filePath = context.Server.MapPath("~/" + fileName);
            // Without refresh, an existing file is kept; its content is not compared.
            if (!isRefresh && File.Exists(filePath))
            {
                return;
            }
            // The current path, path info and query are saved so the request can be put back.
            // Url.Query starts with '?', which RewritePath's query argument must not have, hence
            // the TrimStart.
            string path = context.Request.FilePath;
            string pathInfo = context.Request.PathInfo;
            string query = context.Request.Url.Query.TrimStart('?');
            string temp;
            // The request is rewritten before rendering, because the writer reads ids and builds
            // paging links from the request.
            context.RewritePath(pagePath, string.Empty, queryString);
            try
            {
                temp = writeFile();
            }
            finally
            {
                // The original request is restored in finally, so even a failing writer leaves
                // later pages and the rest of the request unaffected. An exception still
                // propagates, so no file is written for that page.
                context.RewritePath(path, pathInfo, query);
            }
            // The false argument overwrites an existing file. With Encoding.UTF8, StreamWriter
            // writes a byte order mark at the start.
            using (StreamWriter objStream = new StreamWriter(filePath, false, Encoding.UTF8))
            {
                objStream.Write(temp);
            }
        }
    }
}
