/*
 * Passes each admin image upload request, with its whole HttpContext, to a new MisaZo.Ajax.Upload
 * object's UploadBackPageImg; the handler keeps no state of its own.
 */
using System.Web;

namespace MisaZo.Web.Admin.Handler
{
    /// <summary>
    /// 后台图片上传Handler
    /// </summary>
    public class UploadBigOrSmallImg : IHttpHandler
    {       

        /// <summary>
        /// 处理进程上传图片
        /// </summary>
        /// <param name="context"></param>
        public void ProcessRequest(HttpContext context)
        {
            MisaZo.Ajax.Upload ul = new MisaZo.Ajax.Upload();          
            ul.UploadBackPageImg(context);
        }

        
        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET create a new handler instance for each request.
                return false;
            }
        }
    }
}
