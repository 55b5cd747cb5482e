/*
 * Checks a navigation type's route name for a remote form check. It looks up rows by the RouteName
 * parameter and writes a warning text when any match, or an empty body when the name is free.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Ajax;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Web.Admin.Handler
{
    /// <summary>
    /// NavTypeValidators 的摘要说明
    /// </summary>
    public class NavTypeValidators : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";

            string routename = MisaZo.Common.Util.GetPageParams("RouteName");
            string strCheckResult = "";

            DataSet dsCheck = MisaZo.Logic.Shop.GetNavTypeByRouteName(routename);
            // Only the first table is inspected, and a single matching row is enough to report the
            // name as taken.
            if (dsCheck.Tables[0].Rows.Count > 0)
            {
                strCheckResult = "数据已经存在，请重新输入！";
            }


            context.Response.Write(strCheckResult);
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
