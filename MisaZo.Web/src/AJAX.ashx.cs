/*
 * Plain-text AJAX handler that returns one page of a product's comments as HTML from
 * HtmlContent.GenJqueryPaginationProComment. When the type test fails, the body is empty.
 */
using System;
using System.Web;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using System.Web.Services;
using System.Web.UI;
namespace MisaZo.Web
{
    /// <summary>
    /// Ajax 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class Ajax1 : System.Web.IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            string requestType = context.Request["type"].ToString();
            int proId = Util.ChangeStrToInt(context.Request["proId"].ToString());
            string  result= string.Empty;
            // Passes when the trimmed, lower-cased type is made only of "showremarks" repeats,
            // e.g. " ShowRemarks " becomes "" after the replace. A blank type also passes.
            if (requestType.Trim().ToLower().Replace("showremarks", "").Length == 0)
            {
                int pageIndex = 0;
                // A missing or non-numeric pageIndex leaves 0 from TryParse, which the next check
                // turns into page 1.
                int.TryParse(context.Request["pageIndex"], out pageIndex);
                if (pageIndex == 0)
                {
                    pageIndex = 1;
                }

                result = Web.Html.HtmlContent.GenJqueryPaginationProComment(pageIndex, proId);
            }
            context.Response.Write(result);
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
