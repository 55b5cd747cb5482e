/*
 * Admin page whose load runs Util.ForwardToLogPageIfNonLog and whose update button builds a
 * SystemUpdate, calls RefreshFileListInfo, then calls CheckToUpdate on that same instance.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Update;
using MisaZo.Common;
namespace MisaZo.Web.Admin
{
    public partial class MisaZo_SystemUpdate : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Util.ForwardToLogPageIfNonLog();
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            SystemUpdate sysupdate = new SystemUpdate();
            sysupdate.RefreshFileListInfo();
            // The same three values, file name, element name and attribute name, are passed twice,
            // followed by "resources".
            sysupdate.CheckToUpdate("FileList.xml", "fileList", "time", "FileList.xml", "fileList", "time", "resources");
        }
    }
}
