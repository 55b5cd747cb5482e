/*
 * Admin form that creates a brand from the posted fields and uploaded pictures. BindData prefills
 * the sort value. btnAdd_Click builds a Brand entity and resolves the picture paths through
 * GetPicPath. Only when that succeeds does it save the brand and report the result through
 * AddAlert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Web.UI;
using MisaZo.Entity;

namespace MisaZo.Web.Admin
{
    public partial class _Brand_Add : BackPageParent
    {
        #region 页面功能级变量及页面初始化事件区

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both rights settings are assigned before base.Page_Load runs, so they are already in
            // place when the base handler executes.
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = OperatorLimitList.郑品牌添加;
            base.Page_Load(sender, e);
        }
        #endregion

        #region 添加操作
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            string bigPicUrl = string.Empty;
            string smallPicUrl = string.Empty;
            bool isThumbPic = cbxDisplayMode.Checked;

            Brand model = new Brand();
            model.Name = this.txtName.Text.Trim();
            model.BriefIntro = this.txtBriefintro.Value.Trim();
            model.FirmSiteUrl = this.txtFirmSiteUrl.Text.Trim();
            model.SortingValue = Util.ChangeStrToInt(this.txtSortingValue.Text.Trim());
            model.AddingTime = DateTime.Now;
            model.IsRecommended = Util.ChangeStrToBool(rblIsRecommended.SelectedValue.Trim());
            model.Languages=  ReadOperatorCurrLanguage();
            model.DisplayMode = cbxDisplayMode.Checked;
            // Picture paths are resolved first. If GetPicPath returns false, no brand is saved and
            // no alert is raised here.
            if (GetPicPath(out bigPicUrl, out smallPicUrl, fileLargePic, fileSmallPic, DefaultBrandPic, DefaultBrandPic, BrandBigPicFolderName, BrandSmallPicFolderName, isThumbPic, cbxAutoSnail, null, DefaultBrandPic))
            {
                model.BrandPic = bigPicUrl;
                model.SmallBrandPic = smallPicUrl;
                AddAlert(Logic.Shop.AddBrand(model));
            }
        }
        #endregion

        #region 绑定初始值
        protected override void BindData()
        {
            // Prefills the sort field with the value returned for the brand table in the
            // operator's current language.
            txtSortingValue.Text = Logic.Shop.GetMaxSortingValue("MisaZo_Brand", ReadOperatorCurrLanguage());
        }
        #endregion
    }
}
