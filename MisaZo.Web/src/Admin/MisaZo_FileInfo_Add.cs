/*
 * Admin page that records an uploaded file with an author name. On submit, btnSubmit_Click checks
 * that a non-empty file was posted and takes a base name from the client file name. It then saves
 * the file through Photo.GetOriPicUrl into FileFolderName, removes ".." from the returned path and
 * encrypts it with Util.triDes. Finally it passes the FileInformation record to Shop.AddFile, and
 * AddAlert reports the result.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using MisaZo.Common;
using MisaZo.Config;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Plugin;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public class MisaZo_FileInfo_Add : BackPageParent
    {
        protected HtmlForm form1;
        protected TextBox txtAuthor;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected HtmlInputFile fileUpload;
        protected Button btnSubmit;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The rights flag and rights value have to be set before base.Page_Load runs, since
            // the base page reads them while it loads.
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 192;
            base.Page_Load(sender, e);
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            string fullFileName = String.Empty;
            string fileName = String.Empty;

            FileInformation file = new FileInformation();
            file.AUTHOR = txtAuthor.Text;
            file.FNAME = string.Empty;
            file.FILEPATH = string.Empty;

            if (fileUpload.PostedFile != null)
            {
                if (fileUpload.PostedFile.ContentLength > 0)
                {
                    fullFileName = fileUpload.PostedFile.FileName; //获取原始文件名(带后缀)
                    // Keeps only the text after the last backslash, so a client path such as
                    // "C:\docs\report.v2.pdf" becomes "report.v2.pdf"; a name with no backslash is
                    // kept whole because LastIndexOf returns -1.
                    fileName = fullFileName.Substring(fullFileName.LastIndexOf('\\') + 1); //获取服务器端文件名(带后缀)
                    if (fileName.Split('.').Length > 0)
                    {
                        // Keeps the text before the first dot, so "report.v2.pdf" gives FNAME
                        // "report", and a name like ".pdf" gives an empty FNAME.
                        file.FNAME = fileName.Split('.')[0];//不带后缀
                    }
                    else
                    {
                        file.FNAME = fileName; //不带后缀
                    }
                }
                else
                {
                    Alert(-1, "请选择您要上传的文件！"); return;
                }
            }
            else
            {
                Alert(-1, "请选择您要上传的文件！"); return;
            }

            file.FILEPATH = Photo.GetOriPicUrl(fileUpload.PostedFile,FileFolderName);
            // Replace removes every ".." in the string, so a returned path such as
            // "../upload/a.pdf" is stored as "/upload/a.pdf" before it is encrypted.
            file.FILEPATH = file.FILEPATH.Replace("..", "");
            file.FILEPATH = Util.triDes.Encrypt(file.FILEPATH);
            AddAlert(Shop.AddFile(file),null);
        }
    }
}
