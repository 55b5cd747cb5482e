/*
 * Answers an AJAX request for location rows. It reads autoId from the request, loads the matching
 * DataSet through Shop.GetLocation and writes it back wrapped in a JsonResult marked successful. A
 * request without autoId gets an empty response body.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Json.Util;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Web.Admin.Handler
{
    /// <summary>
    /// HandlerCity 的摘要说明
    /// </summary>
    public class HandlerCity : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            if (HttpContext.Current.Request["autoId"] != null)
            {
                // Convert.ToInt32 throws on non-numeric text, so a malformed autoId ends in an
                // exception rather than a JSON reply.
                int autoId = Convert.ToInt32(HttpContext.Current.Request["autoId"]);

                DataSet ds = MisaZo.Logic.Shop.GetLocation(autoId);



                JsonResult<DataSet> json = new JsonResult<DataSet>();
                json.DataItem = ds;
                json.Success = true;

                string strSerialize = json.Serialize();
                context.Response.Write(strSerialize);
            }
            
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
