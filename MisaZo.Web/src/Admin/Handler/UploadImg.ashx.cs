/*
 * Hands each image upload request to the Upload helper, which works on the request through the
 * context. IsReusable is false, so every request gets a new handler instance.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Ajax;

namespace MisaZo.Web.Admin.Handler
{
    /// <summary>
    /// UploadImg 的摘要说明
    /// </summary>
    public class UploadImg : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            Upload upload = new Upload();
            upload.UploadImg(context);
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
