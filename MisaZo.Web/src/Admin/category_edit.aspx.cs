/*
 * Edits one product category. On first load the parent list and the list of categories offering
 * custom attributes are filled. BindData then copies the category named by the autoid parameter
 * into the form and registers client scripts for the top-level checkbox and the attributes. On
 * save, btnEdit_Click reads the id back from lblCatId, works out the parent and passes the update
 * result to EditAlert.
 */
#region Using NameSpace

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Config;
using MisaZo.Entity;
using MisaZo.Web.UI;
using MisaZo.Logic;
using MisaZo.Common;

#endregion

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 商品类别编辑
    /// </summary>
    public partial class _Category_Edit : BackPageParent
    {
        /// <summary>
        /// Holds the category's SelfAttribute text once BindData has read it. It starts as a single
        /// space, and a new page instance starts with that value again on every request.
        /// </summary>
        public string customAttributes = " ";  //记录栏目

        #region Page_Load Event

        protected void Page_Load(object sender, EventArgs e)
        {
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 7;

            base.Page_Load(sender, e);
        }

        #endregion

        #region Bind Category Fields

        protected override void BindExtraData()
        {
            // Bound once: rebinding on a postback would drop the parent the operator chose.
            if (!IsPostBack)
            {
                Shop.GetCategory(ddlParentId);
                // Each option shows a category's CatName and carries that category's SelfAttribute
                // as its value.
                this.BindCtrlHTMLDDL(Shop.GetAttributedCategory(), "CatName", "SelfAttribute",
                    ddlCopyCustomAttributes);
            }
        }

        protected override void BindData()
        {
            int autoid = this.GetPageParamsAndToInt("autoid");
            // A result equal to PageParamReadErrorParams skips the query and shows the read-error
            // tip; an id with no matching row shows NonDataTip instead.
            if (autoid != PageParamReadErrorParams)
            {
                using (DataSet ds = Shop.GetCategoryByAutoId(autoid))
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];

                        lblCatId.Text = dr["AutoId"].ToString();
                        this.SetSelectedItem(ddlParentId, dr["ParentId"].ToString());
                        txtCatSortValue.Text = dr["SortingValue"].ToString();
                        customAttributes = dr["SelfAttribute"].ToString();
                        txtCatRemarks.Text = dr["Remarks"].ToString();
                        txtCatName.Text = dr["CatName"].ToString();

                        // A ParentId other than "0" marks a sub-category and clicks cbxTopCat once
                        // on the client. For "0" it is clicked twice, so its handler runs twice
                        // and the box ends in the checked state it started with. Both branches
                        // register under the key "parenthandle".
                        if (!dr["ParentId"].ToString().Trim().Equals("0"))
                        {
                            BackPageParent.ExecuteServerScript("parenthandle", "$('cbxTopCat').click()");
                        }
                        else
                        {
                            BackPageParent.ExecuteServerScript("parenthandle",
                                "$('cbxTopCat').click();$('cbxTopCat').click()");
                        }
                        chkCatIsPublished.Checked = Util.ChangeStrToBool(dr["IsPublished"].ToString()) ? (true) : (false);

                        customAttributes = dr["SelfAttribute"].ToString();

                        // JavaScriptStringEncode escapes quotes and backslashes, so the attribute
                        // text stays inside the single-quoted script argument instead of ending it
                        // early.
                        BackPageParent.ExecuteServerScript("copyselfattribute",
                                                           "CopyCustomAttributes('" + HttpUtility.JavaScriptStringEncode(customAttributes) + "','tbParent')");


                    }
                    else
                    {
                        this.NonDataTip();
                    }
                }
            }
            else
                this.PageParamReadErrorTip();
        }

        #endregion

        #region Edit Click Event

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            Category _cat = new Category();
            _cat.AlteringTime = System.DateTime.Now;
            _cat.AutoId = Util.ChangeStrToInt(lblCatId.Text);
            _cat.CatName = txtCatName.Text.ToString();
            _cat.IsPublished = chkCatIsPublished.Checked;
            // Saving is refused while the list still shows its placeholder item "选择商品分类" and the
            // top-level box is unticked, because no real parent has been chosen.
            if (ddlParentId.Items[ddlParentId.SelectedIndex].Text.Trim().Equals("选择商品分类") && !cbxTopCat.Checked)
            {
                this.Alert(-1, "请在选择类别后继续！");
                return;
            }
            // ParentId is 0 when the category is marked top-level or the list is empty; otherwise
            // it is the selected option's value parsed to int.
            if (!cbxTopCat.Checked)
            {
                if (ddlParentId.Items.Count > 0)
                {
                    _cat.ParentId = Util.ChangeStrToInt(ddlParentId.Items[ddlParentId.SelectedIndex].Value.Trim());
                }
                else
                    _cat.ParentId = 0;
            }
            else
                _cat.ParentId = 0;
            _cat.Remarks = txtCatRemarks.Text.ToString();

            // The attributes are taken from the posted hidVal field, not from customAttributes,
            // which is reset to a space for each request.
            _cat.SelfAttribute = hidVal.Value.Trim();

            _cat.SortingValue = Util.ChangeStrToInt(txtCatSortValue.Text);
            this.EditAlert(Shop.EditCategory(_cat));
        }

        #endregion

    }
}
