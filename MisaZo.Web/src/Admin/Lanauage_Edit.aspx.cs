/*
 * Edits one language record. BindData loads the record named by the AutoId page parameter, fills
 * the name, XML file name and open flag, and keeps the record id in ViewState. The edit handler
 * rebuilds a LanguageNews from the form and that stored id. It saves the record only after
 * _Lanauage_Add.IsPlainFileName accepts the file name and Shop.CreateXMLFile succeeds with the
 * text from txtXmlMode. Rights value 142 gates the page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public class _Lanauage_Edit : BackPageParent
    {
        protected HtmlForm form1;
        protected TextBox txtLanguageName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected HtmlInputText txtXMLFileName;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected CheckBox ckbIsOpen;
        protected TextBox txtXmlMode;
        protected Button btnEdit;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 142;
            base.Page_Load(sender, e);
        }
      

        protected override void BindData()
        {
            int ID = this.GetPageParamsAndToInt("AutoId");
            DataSet EditLanguageInfo = Shop.GetLanguage(ID);
            if (EditLanguageInfo.Tables.Count > 0)
            {
                DataRow EditLanguageRow = EditLanguageInfo.Tables[0].Rows[0];
                this.txtLanguageName.Text = EditLanguageRow["LanguageName"].ToString();
                this.txtXMLFileName.Value = EditLanguageRow["XMLFileName"].ToString();
                this.ckbIsOpen.Checked = Util.ChangeStrToBool(EditLanguageRow["IsOpen"].ToString()) == true ? true : false;
                // btnEdit_Click reads this ViewState entry, so an edit depends on BindData having
                // loaded the record on an earlier request.
                this.ViewState["ID"] = EditLanguageRow["AutoId"].ToString();//将ID保存在ViewState 中
            }
        }

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            LanguageNews Edit_Language = new LanguageNews();
            Edit_Language.IsOpen = this.ckbIsOpen.Checked;
            // Unlike the XML file name, the language name is stored without trimming.
            Edit_Language.LanguageName = this.txtLanguageName.Text;
            Edit_Language.XMLFileName = this.txtXMLFileName.Value.Trim();
            Edit_Language.AutoId = Util.ChangeStrToInt(this.ViewState["ID"].ToString());
            // The && short-circuits, so a name rejected by IsPlainFileName never reaches
            // CreateXMLFile; either check failing leads to the error alert, and Shop.EditLanguage
            // is not called.
            bool bIsSuccess = _Lanauage_Add.IsPlainFileName(Edit_Language.XMLFileName) && Shop.CreateXMLFile(Edit_Language.XMLFileName, this.txtXmlMode.Text.Trim());
            if (bIsSuccess)
            {
                this.Alert(Shop.EditLanguage(Edit_Language), "更新成功!系统提示信息 - telvetix");
            }
            else
            {
                this.RegisterStartupScript("Error", "<script>alert('对不起!请不要更改文件格式!')</script>");
            }
        }

        protected void btnClear_Click(object sender, EventArgs e)
        {
            // Runs this page's Page_Load again, which sets the rights fields once more and calls
            // the base load.
            this.Page_Load(sender, e);
        }
    }
}
