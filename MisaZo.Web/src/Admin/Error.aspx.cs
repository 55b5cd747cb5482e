/*
 * Copies the application-level "error" entry into the public ErrorText field so the page markup
 * can display it.
 */
using System;
using System.Web;
using System.Web.UI;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 页面功能:显示错误信息
    /// </summary>
    public partial class MisaZo_Error : System.Web.UI.Page
    {
        public string ErrorText = "";

        protected void Page_Load(object sender, System.EventArgs e)
        {
            ErrorText = Application["error"].ToString();
        }
    }
}
