/*
 * Logs the member out through Util.MemberExit on every load.
 */
using System;
using System.Web.UI;

using MisaZo.Common;

namespace MisaZo.Web
{
    /// <summary>
    /// 注销类
    /// </summary>
    public partial class SignOut : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Util.MemberExit();
        }
    }
}
