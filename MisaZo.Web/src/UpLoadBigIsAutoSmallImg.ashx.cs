/*
 * Upload endpoint that passes each request to Upload.UpLoadImgBigIsAutoSmall, which handles it
 * through the context. The handler itself keeps no state.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;

using MisaZo.Ajax;
namespace MisaZo.Web
{
    /// <summary>
    /// UpLoadBigIsAutoSmallImg 的摘要说明
    /// </summary>
    public class UpLoadBigIsAutoSmallImg : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {


            Upload load = new Upload();
            load.UpLoadImgBigIsAutoSmall(context);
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
