/*
 * Lets an administrator register a new language. On the first request the template box is filled
 * with the text Shop.ReadXMLMode returns for chinese.xml. On Add, a duplicate name is rejected and
 * the file name must be a bare file name. The template text is then written under that name, and
 * only after that are the language's tables copied and its record saved.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Web.Admin
{
    public class _Lanauage_Add : MisaZo.Web.UI.BackPageParent
    {
        protected HtmlForm form1;
        protected TextBox txtLanguageName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected HtmlInputText txtXMLFileName;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected CheckBox ckbIsOpen;
        protected TextBox txtXmlMode;
        protected Button btnAdd;
        protected Button btnClear;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 141;
            base.Page_Load(sender, e);
            // Loading only on the first request keeps an administrator's edits to the template
            // across postbacks.
            if (!this.IsPostBack)
            {
                this.txtXmlMode.Text = Shop.ReadXMLMode("chinese.xml");
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            LanguageNews ln = new LanguageNews();
            ln.IsOpen = this.ckbIsOpen.Checked;
            ln.LanguageName = this.txtLanguageName.Text;
            ln.XMLFileName = this.txtXMLFileName.Value.Trim();
            // GetAllLanguage gets both the name and the file name; any positive count is treated
            // as a duplicate, and the handler stops before any file is created.
            int exists = Shop.GetAllLanguage(ln.LanguageName, ln.XMLFileName);
            if (exists > 0)
            {
                MsgBox.Alert(exists, "该语言已经被添加!系统提示信息 - telvetix");
                return;
            }
            // The && short-circuits, so a name such as "a/en.xml" fails IsPlainFileName and
            // CreateXMLFile is never called; both failures show the same error script.
            bool result = IsPlainFileName(ln.XMLFileName) && Shop.CreateXMLFile(ln.XMLFileName, this.txtXmlMode.Text.Trim());
            if (result)
            {
                Shop.CopyTable(ln);
                MsgBox.AddAlert(Shop.AddLanguage(ln), "添加成功!系统提示信息 - telvetix");
            }
            else
            {
                this.RegisterStartupScript("Error", "<script>alert('对不起!请不要更改文件格式!')</script>");
            }
            
        }

        protected void btnClear_Click(object sender, EventArgs e)
        {
            this.txtXmlMode.Text = Shop.ReadXMLMode("chinese.xml");
        }

        /// <summary>
        /// True only for a non-empty name with no character from Path.GetInvalidFileNameChars
        /// (which includes '/') that is not "." or ".."; e.g. "en.xml" passes while "a/en.xml" and
        /// ".." fail.
        /// </summary>
        internal static bool IsPlainFileName(string fileName)
        {
            return fileName.Length > 0
                && fileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && fileName != "."
                && fileName != "..";
        }
    }
}
