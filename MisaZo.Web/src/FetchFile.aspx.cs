/*
 * Download page for members. A logged-in request looks up a stored encrypted path by the sid
 * parameter, decrypts it and streams the file as an attachment. Requests without a login, or
 * without a usable path, get a script that closes the window.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Common;

namespace MisaZo.Web
{
    using MisaZo.Logic;

    public class FetchFile : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Util.IsMemberLogged())
            {
                this.FetchFileInfo();
            }
            else
            {
                Response.Write("<script>window.opener=null;window.close();</script>");
            }
        }

        private void FetchFileInfo()
        {
            int sid = Util.GetPageParamsAndToInt("sid");
            string filePath = string.Empty;
            // The value -100 is treated as no usable sid, which leaves the path empty and leads to
            // the close-window script.
            if (sid != -100)
            {
                filePath = Util.triDes.Decrypt(Shop.GetFilePath(sid));
                // Parent-directory segments and one leading slash are removed, so MapPath resolves
                // the path relative to this page. For example, "/../docs/a.pdf" becomes
                // "docs/a.pdf".
                filePath = filePath.Replace("../", "");
                if ((filePath.IndexOf('/') == 0))
                    filePath = filePath.Substring(1);
            }
            if (filePath.Trim().Length != 0)
            {
                FileInfo file = new FileInfo(Server.MapPath(filePath));

                // The octet-stream type and the attachment header make the browser save the file
                // under its own name, and Response.End stops any further page output after
                // TransmitFile.
                Response.ContentType = "application/octet-stream";
                Response.AppendHeader("Content-Disposition", "attachment; filename=" + file.Name);

                Response.TransmitFile(Server.MapPath(filePath));
                Response.End();
            }
            else
            {
                Response.Write("<script>window.opener=null;window.close();</script>");
            }
        }
    }
}
