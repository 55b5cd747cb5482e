/*
 * Admin page that edits one third-party payment method. BindData loads the record by the autoid
 * parameter and decrypts its relating info with triDes for display. It also stores the large and
 * small logo paths in ViewState under bigpic and smallpic. btnEdit_Click passes those stored paths
 * to GetPicPath as the current pictures. When that call succeeds, it re-encrypts the relating info
 * and saves through Shop.EditThirdPartPayMode. The save handler therefore needs BindData to have
 * filled ViewState first.
 */
using System;
using System.Data;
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
    public class MisaZo_ThirdPartPayMode_Edit : BackPageParent
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label lblAutoId;
        protected System.Web.UI.WebControls.TextBox txtPayModeName;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvPayModeName;
        protected System.Web.UI.HtmlControls.HtmlInputFile fileLogo;
        protected System.Web.UI.HtmlControls.HtmlInputCheckBox cbxAutoSnail;
        protected System.Web.UI.HtmlControls.HtmlInputFile fileSmallLogo;
        protected System.Web.UI.WebControls.CheckBox chkIsOpen;
        protected System.Web.UI.WebControls.TextBox txtRelatingInfo;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.HtmlControls.HtmlImage imgOriPic;
        protected System.Web.UI.WebControls.TextBox txtBackRemarks;
        protected System.Web.UI.WebControls.Button btnEdit;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 146;

            base.Page_Load(sender, e);
        }

        protected override void BindData()
        {
            int autoid = GetPageParamsAndToInt("autoid");
            #region 参数是否传递
            if (autoid == PageParamReadErrorParams)
            {
                PageParamReadErrorTip();
                return;
            }
            #endregion

            using (DataSet ds = Shop.GetThirdPartPayMode(autoid))
            {
                #region 是否有记录
                if (ds.Tables[0].Rows.Count <= 0)
                {
                    NonDataTip();
                    return;
                }
                #endregion

                #region 绑定第三方支付信息

                DataRow dr = ds.Tables[0].Rows[0];

                lblAutoId.Text = dr["AutoId"].ToString();
                txtBackRemarks.Text = dr["BackRemarks"].ToString();
                txtPayModeName.Text = dr["PayModeName"].ToString();
                txtRelatingInfo.Text = triDes.Decrypt(dr["RelatingInfo"].ToString());
                chkIsOpen.Checked = ChangeStrToBool(dr["IsOpen"].ToString());
                // btnEdit_Click reads these two entries back, and ViewState["bigpic"].ToString()
                // throws if they were never stored.
                ViewState["bigpic"] = dr["LogoPath"].ToString();
                ViewState["smallpic"] = dr["SmallLogoPath"].ToString();
                // The preview image shows the stored large logo path.
                imgOriPic.Src = ViewState["bigpic"].ToString();

                #endregion
            }
        }
        //修改第三方支付信息
        protected void btnEdit_Click(object sender, System.EventArgs e)
        {
            string path = string.Empty;
            string smallpath = string.Empty;
            // A new logo counts as uploaded when a file was posted with a non-zero length.
            bool isChangedPic = (fileLogo.PostedFile != null && fileLogo.PostedFile.ContentLength != 0); //是否上传了新图片
            #region 判断是否改变原来图片
            // The stored paths are passed as the current pictures, and imgOriPic is passed along
            // too. A false return skips the save entirely and shows a picture-edit error alert.
            if (base.GetPicPath(out path, out smallpath, this.fileLogo, this.fileSmallLogo, ViewState["bigpic"].ToString(), ViewState["smallpic"].ToString(),
                ThirdPartPayModeFolderName, SmallThirdPartPayModeFolderName,
                isChangedPic, cbxAutoSnail, imgOriPic, GlobalDefaultPic))
            {
                MisaZo.Entity.ThirdPartPayMode tpPayMode = new MisaZo.Entity.ThirdPartPayMode();

                // The key comes back from lblAutoId, and the name is taken from the text box
                // rather than from a dropdown as on the add page.
                tpPayMode.AutoId = ChangeStrToInt(lblAutoId.Text.Trim());
                tpPayMode.BackRemarks = txtBackRemarks.Text.Trim();
                tpPayMode.IsOpen = chkIsOpen.Checked;
                tpPayMode.Languages = base.ReadOperatorCurrLanguage();
                tpPayMode.LogoPath = path;
                tpPayMode.SmallLogoPath = smallpath;
                tpPayMode.PayModeName = txtPayModeName.Text.Trim();
                // Relating info is encrypted again before saving, matching the Decrypt call in
                // BindData.
                tpPayMode.RelatingInfo = triDes.Encrypt(txtRelatingInfo.Text.Trim());

                EditAlert(Shop.EditThirdPartPayMode(tpPayMode), null);
            }
            else
            {
                base.Alert(1, "图片编辑出错！");
            }
            #endregion
        }
    }
}
