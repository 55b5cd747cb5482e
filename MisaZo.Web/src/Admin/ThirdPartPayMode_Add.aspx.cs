/*
 * Admin page that adds a third-party payment method chosen from a dropdown. btnAdd_Click first
 * asks Shop.GetThirdPayModeDetails about the selected name. Only an empty answer lets the add go
 * on; otherwise an alert reports that the type already exists. The new record gets its logo paths
 * from GetPicPath, the operator's language, and relating info encrypted with triDes, and it is
 * saved through Shop.AddThirdPartPayMode.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public class MisaZo_ThirdPartPayMode_Add : BackPageParent
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.DropDownList ddlPayModeName;
        protected System.Web.UI.HtmlControls.HtmlInputFile fileLogo;
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox cbxAutoSnail;
        protected System.Web.UI.HtmlControls.HtmlInputFile fileSmallLogo;
        protected System.Web.UI.WebControls.CheckBox chkIsOpen;
        protected System.Web.UI.WebControls.TextBox txtRelatingInfo;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox txtBackRemarks;
        protected System.Web.UI.WebControls.Button btnAdd;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 145;

            base.Page_Load(sender, e);
        }

        protected void btnAdd_Click(object sender, System.EventArgs e)
        {
            string payModeValue = Shop.GetThirdPayModeDetails(ddlPayModeName.SelectedItem.Value.Trim());
            #region 判断一种付款方式是否已经添加过
            if (payModeValue.Trim().Length == 0)
            {
                // A logo counts as uploaded only when a posted file exists and its length is above
                // zero.
                bool isChangedPic = (fileLogo.PostedFile != null && fileLogo.PostedFile.ContentLength > 0); //是否上传了图片
                string path = string.Empty;
                string smallpath = string.Empty;
                MisaZo.Entity.ThirdPartPayMode tpPayMode = new MisaZo.Entity.ThirdPartPayMode();
                tpPayMode.BackRemarks = txtBackRemarks.Text.Trim();
                tpPayMode.IsOpen = chkIsOpen.Checked;
                tpPayMode.Languages = base.ReadOperatorCurrLanguage();
                // The paths GetPicPath writes out are used whatever it returns; GlobalDefaultPic
                // is passed as the starting picture for both sizes.
                base.GetPicPath(out path, out smallpath, this.fileLogo, this.fileSmallLogo, GlobalDefaultPic, GlobalDefaultPic, ThirdPartPayModeFolderName, SmallThirdPartPayModeFolderName,
                    isChangedPic, cbxAutoSnail, null, GlobalDefaultPic);
                tpPayMode.LogoPath = path;
                tpPayMode.SmallLogoPath = smallpath;
                tpPayMode.PayModeName = ddlPayModeName.SelectedItem.Value.Trim();
                // Relating info is stored encrypted, and the edit page decrypts it with
                // triDes.Decrypt before showing it.
                tpPayMode.RelatingInfo = triDes.Encrypt(txtRelatingInfo.Text.Trim());

                AddAlert(Shop.AddThirdPartPayMode(tpPayMode), null);
            }
            #endregion
            #region 判断一种付款方式已经有了
            else
            {
                MsgBox.Alert(-6, "对不起该支付类型已添加!");
            }
            #endregion
        }
    }
}
