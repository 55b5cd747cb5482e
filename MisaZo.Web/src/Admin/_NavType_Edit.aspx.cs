/*
 * Admin form for editing one navigation entry. BindData reads the "autoid" page parameter and
 * loads that row into the controls. It then runs a client script chosen by the inner flag.
 * btnEdit_Click rebuilds a NavType from the controls, takes the id back from lblAutoId, and saves
 * it through EditAlert.
 */
using System;
using System.Data;
using MisaZo.Entity;
using MisaZo.Common;
using MisaZo.Logic;
using MisaZo.Web.UI;
namespace MisaZo.Web.Admin
{
    public partial class _NavType_Edit : BackPageParent
    {
        #region 页面功能级变量及页面初始化事件区

        protected void Page_Load(object sender, EventArgs e)
        {
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = OperatorLimitList.郑导航栏设置;
            base.Page_Load(sender, e);
        }
        #endregion
        #region 编辑内容

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            NavType editmodel = new NavType();
            // The id comes from the label that BindData filled, so the edit is saved to the row
            // that was loaded.
            editmodel.AutoId = Util.ChangeStrToInt(lblAutoId.Text);
            editmodel.IsPublished = chkIsPublished.Checked;
            editmodel.NavName = this.txtNavName.Text.Trim();
            editmodel.SortingValue = Util.ChangeStrToInt(this.txtSortingValue.Text.Trim());
            editmodel.UrlToNav = this.txtUrlToNav.Text.Trim();
            editmodel.Content=this.FCKeditor1.Value;
            editmodel.IsInner = chkIsInner.Checked;
            EditAlert(Logic.Shop.EditNavType(editmodel));
        }
        #endregion

        #region 绑定初始值
        protected override void BindData()
        {
            int paramId = GetPageParamsAndToInt("autoid");
            // When the parameter read returns PageParamReadErrorParams, nothing is loaded and
            // PageParamReadErrorTip is shown instead.
            if (paramId != PageParamReadErrorParams)
            {
                DataSet ds2 = Logic.Shop.GetNavType(paramId);
                try
                {


                    // Only the first row is used. An empty table shows NonDataTip and leaves the
                    // controls at their markup defaults.
                    if (ds2.Tables[0].Rows.Count > 0)
                    {
                        DataRow hdDr = ds2.Tables[0].Rows[0];
                        lblAutoId.Text = hdDr["AutoId"].ToString();
                        this.txtNavName.Text = hdDr["NavName"].ToString();
                        this.txtSortingValue.Text = hdDr["SortingValue"].ToString();
                        this.txtUrlToNav.Text = hdDr["UrlToNav"].ToString();
                        chkIsPublished.Checked = ChangeStrToBool(hdDr["IsPublished"].ToString());
                        this.FCKeditor1.Value = hdDr["Content"].ToString();
                        chkIsInner.Checked = Util.ChangeStrToBool(hdDr["isinner"].ToString());
                        // A checked inner flag runs hidelinkurl(), otherwise hidecontent() runs,
                        // so the page starts with the script that matches the stored flag.
                        if (chkIsInner.Checked)
                        {
                            ExecuteServerScript("hidelinkurl", "hidelinkurl()");
                        }
                        else
                        {
                            ExecuteServerScript("hidecontent", "hidecontent()");
                        }
                    }
                    else
                    {
                        NonDataTip();
                    }
                }
                finally
                {
                    // The finally block disposes the DataSet whether or not filling the controls
                    // throws.
                    if (ds2 != null) ds2.Dispose();

                }
            }
            else
            {
                PageParamReadErrorTip();
            }
        }
        #endregion

    }
}
