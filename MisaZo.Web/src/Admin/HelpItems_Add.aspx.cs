/*
 * Adds a help article. BindData loads help types with PageIndex 0 and all columns, binds them to
 * the type dropdown as TypeName text with AutoId values, then calls the base BindData. The add
 * handler copies the title, editor content, current time and operator language into a HelpItems
 * entity. It stops with a startup alert when no type is selected and otherwise shows
 * Shop.AddHelpItems' result through AddAlert. Rights value 79 gates the page.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Common;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public class _HelpItems_Add : BackPageParent
    {
        protected HtmlForm form1;
        protected DropDownList ddlTypeID;
        protected TextBox txtTitle;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected FredCK.FCKeditorV2.FCKeditor txtContent;
        protected Button btnAdd;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 79;
            base.Page_Load(sender, e);
        }

        protected void btnAdd_Click(object sender, System.EventArgs e)
        {
            MisaZo.Entity.HelpItems helpitems = new HelpItems();
            helpitems.AddingTime = DateTime.Now;
            helpitems.Content = this.txtContent.Value.Trim();
            helpitems.Languages = this.ReadOperatorCurrLanguage();
            helpitems.Title = this.txtTitle.Text.Trim();
            // An empty selected value is what a dropdown with no items reports, so when no help
            // type exists the handler alerts and returns before anything is saved.
            if (this.ddlTypeID.SelectedValue.Trim() != "")
            {
                helpitems.typeID = Util.ChangeStrToInt(this.ddlTypeID.SelectedValue.Trim());
            }
            else
            {
                this.RegisterStartupScript("NULL", "<script>alert('您的类别类别为空!请添加类别!')</script>");
                return;
            }
            this.AddAlert(MisaZo.Logic.Shop.AddHelpItems(helpitems), null);
        }

        protected override void BindData()
        {
            HelpType htype = new HelpType();
            htype.PageIndex = 0;
            htype.ColumnList = "*";
            // The TypeName column supplies the visible text and AutoId the value that the add
            // handler later parses into typeID.
            BindCtrlDDL(Shop.GetHelpType(htype), "TypeName", "AutoId", this.ddlTypeID);
            base.BindData();
            
        }

    }
}
