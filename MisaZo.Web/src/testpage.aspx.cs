/*
 * Test page that writes pager HTML straight into the response on first load, with a page size of
 * 10 and 230 records. WritePagination reads the current page from route data, clamps it to the
 * page count and computes a window of at most five page numbers. It then builds previous,
 * numbered, ellipsis, next and jump-box markup in a StringBuilder. Only the previous link gets a
 * page number as its target; the numbered and next links use javascript: hrefs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.Html;
using MisaZo.Json.Util;
using MisaZo.Config;

namespace MisaZo.Web
{
    /// <summary>
    /// 测试界面
    /// </summary>
    public partial class testpage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack == false)
            {
                // With 10 per page and 230 records the pager shows 23 pages.
                Response.Write(WritePagination(10, 230));
            }
        }

        /// <summary>
        /// 普通分页样式（以Ajax方式进入）
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public string WritePagination(int pageSize, int recordCount)
        {
            StringBuilder strTmp = new StringBuilder();

            // A record count of zero or less returns an empty string with no pager markup.
            if (recordCount > 0)
            {
                #region  处理开始

                RequestRouteData rrd = new RequestRouteData();
                // The page number comes from route data and is 1 when the page value is absent.
                int pageIndex = string.IsNullOrEmpty(rrd.GetRouteData("page")) ? 1 : Convert.ToInt32(rrd.GetRouteData("page"));

                // temp adds one page for a partial last page. For example, 230/10 gives 23 with no
                // remainder, while 231/10 gives 23 plus 1, so 24 pages.
                int temp = 0;
                if (recordCount % pageSize != 0)
                {
                    temp = 1;
                }
                //总页数
                int pageCount = recordCount / pageSize + temp;
                //当前页大于总页数
                if (pageIndex > pageCount)
                {
                    // A page past the end is clamped to the last page, so page 30 of 23 becomes
                    // 23.
                    pageIndex = pageCount;
                }

                // When the route had a page value, it is replaced with the clamped number so later
                // use of the route data sees the corrected page.
                if (!string.IsNullOrEmpty(rrd.GetRouteData("page")))
                {
                    rrd.RouteData.Values.Remove("page");
                    rrd.RouteData.Values.Add("page", pageIndex);//数据添加其中
                }

                #endregion 处理结束

                #region  样式显示部分

                int showNum = 5; //显示的页面个数
                int startNum = 0;//开始
                int endNum = 0; //结束

                #region  开始结束计算列表
                // With fewer than five pages every page is listed. endNum is exclusive, so 3 pages
                // list 1 to 3, while exactly 5 pages take the windowed branch.
                if (pageCount < showNum)
                {
                    startNum = 1;
                    endNum = pageCount + 1;
                }
                else
                {
                    #region 当前页除以最大个数余0

                    // On a multiple of 5 the window ends on the current page. For example, page 10
                    // lists pages 6 to 10.
                    if (pageIndex % showNum == 0)
                    {
                        startNum = pageIndex - showNum + 1;
                        endNum = pageIndex + 1;
                    }
                    else
                    {
                        #region 当前页除以最大个数余1且当前页大于最大个数

                        // For example, page 11 gives a start of (2-1)*5+1 = 6 and an end of 12, so
                        // it lists pages 6 to 11.
                        if (pageIndex % showNum == 1 && pageIndex > showNum)
                        {
                            startNum = (pageIndex / showNum - 1) * showNum + 1;
                            endNum = pageIndex + 1;
                        }
                        else
                        {
                            // Otherwise the window starts just after the last multiple of five
                            // below the page, so page 7 starts at 6.
                            startNum = (pageIndex / showNum) * showNum + 1;
                            if (pageIndex == pageCount)
                            {
                                endNum = pageCount + 1;
                            }
                            else if ((pageCount - startNum) < showNum)
                            {
                                endNum = pageCount + 1;
                            }
                            else
                            {
                                // Otherwise the window covers the whole block of five. Page 7 of
                                // 23 lists 6 to 10, since endNum is (1+1)*5+1 = 11 and exclusive.
                                endNum = (pageIndex / showNum + 1) * showNum + 1;
                            }
                        }

                        #endregion 当前页除以最大个数余1且当前页大于最大个数结束

                    }
                    #endregion 当前页除以最大个数余0 结束
                }

                #endregion 开始结束计算列表结束

                #region 上一页

                //显示上一页部分（当前页大于1的时候就要显示上一页）
                if (pageIndex > 1)
                {
                    // The previous link's href is the bare page number, so it resolves relative to
                    // the current URL.
                    strTmp.Append("<a href=\"" + (pageIndex - 1) + "\" title=\"\">上一页</a>");
                }

                #endregion  上一页结束

                #region 中间

                // endNum is one past the last number shown.
                for (int i = startNum; i < endNum; i++)
                {
                    strTmp.Append("<a href=\"javascript:\" title=\"转到" + i.ToString() + "页\">");
                    strTmp.Append(i.ToString());
                    strTmp.Append("</a>");
                }

                #endregion  中间结束

                #region 省略号

                // The ellipsis appears when at least five pages remain after the current one. Page
                // 7 of 23 shows it, since 16 is 5 or more, but page 20 does not.
                if ((pageCount - pageIndex) >= showNum)
                {
                    strTmp.Append("...");
                }
                #endregion 省略号结束


                #region 下一页
                // The next link is left out on the last page.
                if (pageIndex < pageCount)
                {
                    strTmp.Append("<a href=\"javascript:\" title=\"\">下一页</a>");
                }
                #endregion  下一页结束

                #region  页掩

                // The footer shows the total page count and a text box prefilled with the current,
                // clamped page.
                strTmp.Append("共" + pageCount + "页 到第");
                strTmp.Append("<input type=\"text\" value=\"" + pageIndex + "\" class=\"text\" /> 页");
                strTmp.Append("<input type=\"button\" value=\"确定\" class=\"btn\" />");

                #endregion 页掩结束

                #endregion  样式显示部分结束
            }

            return strTmp.ToString();
        }

    }
}
