/*
 * Admin editor for one help item. BindData first fills the type drop-down from all help types,
 * then loads the item named by the autoid query parameter into the form. If the parameter is
 * unreadable or no row matches, it shows a tip instead. The save handler rebuilds a HelpItems from
 * the form, taking the key from lblAutoid, and passes Shop's result to EditAlert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Common;
using MisaZo.Web.UI;
namespace MisaZo.Web.Admin
{

    public class _HelpItems_Edit : BackPageParent
    {
        protected HtmlForm form1;
        protected Label lblAutoid;
        protected DropDownList ddlTypeId;
        protected TextBox txtTitle;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected FredCK.FCKeditorV2.FCKeditor txtContent;
        protected Label lblAddingTime;
        protected Label lblAlteringTime;
        protected Button btnEdit;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 80;
            base.Page_Load(sender, e);
        }

        protected override void BindData()
        {
            HelpType helpTypeSearchWhere = new HelpType();
            helpTypeSearchWhere.PageIndex = 0;
            helpTypeSearchWhere.ColumnList = "[TypeName],[AutoId]";
            // The list has to be filled before SetSelectedItem below, because an item's type can
            // only be selected once its option exists.
            base.BindCtrlDDL(Shop.GetHelpType(helpTypeSearchWhere), "TypeName", "AutoId", this.ddlTypeId);

            int autoId = base.GetPageParamsAndToInt("autoid");
            // GetPageParamsAndToInt returns the PageParamReadErrorParams sentinel when the
            // parameter cannot be read as an int.
            if (autoId != PageParamReadErrorParams)
            {
                // The using block disposes the DataSet whether or not a row was found.
                using (DataSet ds = Shop.GetHelpItems(autoId))
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow drow = ds.Tables[0].Rows[0];
                        this.lblAddingTime.Text = drow["AddingTime"].ToString();
                        this.lblAlteringTime.Text = drow["AlteringTime"].ToString();
                        this.lblAutoid.Text = drow["AutoId"].ToString();
                        this.txtContent.Value = drow["Content"].ToString();
                        this.txtTitle.Text = drow["Title"].ToString();

                        base.SetSelectedItem(this.ddlTypeId, drow["TypeId"].ToString());
                    }
                    else
                    {
                        base.NonDataTip();
                    }
                }
            }
            else
            {
                base.PageParamReadErrorTip();
            }

        }

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            HelpItems helpItem = new HelpItems();
            // The key comes from the label, whose text returns through view state on postback, so
            // the record saved is the one BindData displayed.
            helpItem.Autoid = Util.ChangeStrToInt(this.lblAutoid.Text.Trim());
            helpItem.Content = this.txtContent.Value.Trim();
            helpItem.Title = this.txtTitle.Text.Trim();
            // An empty selection means there is no help type to choose: the operator is told to
            // add one, and the method returns before anything is saved.
            if (this.ddlTypeId.SelectedValue.Trim() == "")
            {
                this.RegisterStartupScript("NULL", "<script>alert('您的类别类别为空!请添加类别!')</script>");
                return;
            }
            helpItem.typeID = Util.ChangeStrToInt(this.ddlTypeId.SelectedValue.Trim());
            base.EditAlert(Shop.EditHelpItems(helpItem));
        }
    }
}
