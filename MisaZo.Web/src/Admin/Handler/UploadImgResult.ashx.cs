/*
 * Serves an image upload request by handing the whole HttpContext to
 * Ajax.Upload.UploadImgResultPath; IsReusable false gives each request a fresh handler.
 */
using System.Web;
using System.Web.Services;
using System.Web.SessionState;

namespace MisaZo.Web.Admin.Handler
{
	/// <summary>
	/// UploadImgResult 的摘要说明
	/// </summary>
	public class UploadImgResult : IHttpHandler
	{
		public void ProcessRequest(HttpContext context)
		{
			Ajax.Upload upload = new Ajax.Upload();

			upload.UploadImgResultPath(context);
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
