/*
 * Lets an administrator open one text file of the template currently in use, edit it in a text box
 * and save it back. BindData takes the path from the AutoId page parameter, blanks it unless it
 * resolves inside the in-use template folder, loads the file as GB2312 text and keeps the accepted
 * path in ViewState. btnCss_Click writes the text box back to that stored path, so a save only
 * targets a path that passed the folder check when the page was first bound.
 */
namespace MisaZo.Web.Admin
{
    using MisaZo.Common;
    using MisaZo.Entity;
    using MisaZo.Logic;
    using MisaZo.Web.UI;
    using System;
    using System.IO;
    using System.Text;
    using System.Web;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    public class MisaZo_FileTemplate_Edit : BackPageParent
    {
        protected Button btnCss;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected HtmlInputHidden hidCurrTempPath;
        protected TextBox txtTempFile;

        protected override void BindData()
        {
            Templates currentInUseTemplate = Shop.GetCurrentInUseTemplate();
            this.hidCurrTempPath.Value = currentInUseTemplate.Path;
            string pageParams = Util.GetPageParams("AutoId");
            // A path outside the template folder is replaced by an empty one, so nothing outside
            // it is read here or written later.
            if (!this.IsUnderTemplatePath(pageParams, currentInUseTemplate.Path))
            {
                pageParams = string.Empty;
            }
            this.txtTempFile.Text = this.ReadFileInfo(pageParams);
            // The save handler reads the path from ViewState rather than from the query string, so
            // the checked value carries across postbacks.
            this.ViewState["CurrentFilePath"] = pageParams;
            if (pageParams.Trim().Length == 0)
            {
                this.btnCss.Visible = false;
            }
        }

        protected void btnCss_Click(object sender, EventArgs e)
        {
            string filePath = this.ViewState["CurrentFilePath"].ToString();
            try
            {
                // Deleting first and then writing with append set to false leaves only the new
                // text in the file.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                // This uses the same GB2312 encoding as ReadFileInfo, so text read in is written
                // back with the same byte encoding.
                StreamWriter writer = new StreamWriter(filePath, false, Encoding.GetEncoding("gb2312"));
                writer.Write(this.txtTempFile.Text);
                writer.Close();
                writer.Dispose();
                base.Alert(1, "已保存!");
            }
            catch (Exception exception)
            {
                base.Alert(0, exception.Message);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            base.IsNeedCheckRights = true;
            base.BrowerRightsIntValue = (int)MisaZo.Common.Enums.BackMenu.ad_edit_template;
            base.Page_Load(sender, e);
        }

        private bool IsUnderTemplatePath(string filePath, string templatePath)
        {
            try
            {
                string root = templatePath ?? string.Empty;
                // Relative or site-rooted paths are mapped to disk; for example,
                // "Templates/Default" becomes MapPath("~/Templates/Default").
                if (!Path.IsPathRooted(root) || root.StartsWith("/"))
                {
                    root = HttpContext.Current.Server.MapPath((root.StartsWith("/") || root.StartsWith("~")) ? root : ("~/" + root));
                }
                // The trailing separator stops a sibling folder such as "Default2" from matching a
                // root of "Default".
                root = Path.GetFullPath(root).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(filePath);
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // A failure to resolve either path, including an empty file path, counts as
                // outside the folder.
                return false;
            }
        }

        private string ReadFileInfo(string filePath)
        {
            StreamReader reader = null;
            string str = string.Empty;
            try
            {
                reader = new StreamReader(filePath, Encoding.GetEncoding("gb2312"));
                str = reader.ReadToEnd();
                reader.Close();
            }
            catch (Exception exception)
            {
                HttpContext.Current.Response.Write(exception.Message);
                HttpContext.Current.Response.End();
                reader.Close();
            }
            return str;
        }
    }
}
