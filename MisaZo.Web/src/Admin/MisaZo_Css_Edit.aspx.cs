/*
 * Admin page that edits a text file on the server. BindData loads the file named by the AutoId
 * parameter into a text box and keeps that path in ViewState, and the save button writes the text
 * box back to the same path. Reading and writing both first require the resolved path to lie under
 * the application's root folder, and the page sets the template-editing right before the base page
 * loads.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Web.Admin
{
    public partial class MisaZo_Css_Edit : MisaZo.Web.UI.BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            // The rights fields are set before calling base.Page_Load so the base page sees them
            // when it runs.
            IsNeedCheckRights = true;
            BrowerRightsIntValue = (int)MisaZo.Common.Enums.BackMenu.ad_edit_template;

           
            base.Page_Load(sender, e);



        }
        protected override void BindData()
        {

            string urlPath = MisaZo.Common.Util.GetPageParams("AutoId");

            this.txtTempFile.Text = ReadFileInfo(urlPath);

            //把路径绑定到全局变量中，在下面编辑的时候要用到
            ViewState["CurrentFilePath"] = urlPath;
            // With an empty AutoId there is no file to save to, so the save button is hidden.
            if (urlPath.Trim().Length == 0)
            {
                btnCss.Visible = false;
            }

        }

        protected void btnCss_Click(object sender, EventArgs e)
        {
            // The path comes from ViewState as stored by BindData, not from the current request.
            string urlPath = ViewState["CurrentFilePath"].ToString();
            try
            {
                if (!IsUnderSiteRoot(urlPath))
                {
                    throw new UnauthorizedAccessException("文件路径无效!");
                }
                // An existing file is removed and recreated, and the writer opens with append set
                // to false, so the text box content fully replaces the old file.
                if (File.Exists(urlPath))
                {
                    File.Delete(urlPath);
                }
                System.IO.StreamWriter sw = new StreamWriter(urlPath, false, Encoding.GetEncoding("utf-8"));
                sw.Write(txtTempFile.Text);
                sw.Close();
                sw.Dispose();
                Alert(1, "已保存!");
            }
            catch (Exception err)
            {
                // Any error, including a rejected path, is shown through Alert with the exception
                // message instead of propagating.
                Alert(0, err.Message);
            }
        }


        /// <summary>
        /// 读取文件 返回文件信息
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private string ReadFileInfo(string filePath)
        {
            StreamReader sr = null;
            string strText = string.Empty;
            try
            {
                if (!IsUnderSiteRoot(filePath))
                {
                    throw new UnauthorizedAccessException("文件路径无效!");
                }

                //打开流对象
                sr = new StreamReader(filePath, Encoding.GetEncoding("utf-8"));

                strText = sr.ReadToEnd();

                sr.Close();
            }
            catch (Exception e)
            {
                // Response.End stops the request, so after a read failure the page is not rendered
                // and only the message is returned.
                System.Web.HttpContext.Current.Response.Write(e.Message);
                System.Web.HttpContext.Current.Response.End();
                sr.Close();
            }

            return strText;
        }

        /// <summary>
        /// 判断文件是否位于站点目录内
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private static bool IsUnderSiteRoot(string filePath)
        {
            // The root gets a trailing separator so that a sibling folder whose name only begins
            // with the root's name, such as C:\site2 against C:\site, fails the prefix test.
            string root = Path.GetFullPath(HttpRuntime.AppDomainAppPath);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            // GetFullPath resolves segments such as .. before the comparison, so a path is judged
            // by where it really points, and case is ignored.
            string fullPath = Path.GetFullPath(filePath);
            return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
