/*
 * Admin page that creates an advertisement record for the operator's current language. BindData
 * pre-fills the sorting box. On submit, btnAdd_Click copies the form fields into an Advertisement
 * and picks a numeric Type from the radio buttons. Only picture adverts have their big and small
 * images resolved through GetPicPath. The record is then saved with Shop.AddAdvertisement, and
 * AddAlert reports the outcome.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using MisaZo.Common;
using MisaZo.Config;
using MisaZo.Logic;
using MisaZo.Entity;

using MisaZo.Web;
using MisaZo.Web.UI;


namespace MisaZo.Web.Admin
{
    public class _Advertisement_Add : BackPageParent
    {
        protected HtmlForm form1;
        protected DropDownList ddlCategory;
        protected HtmlInputRadioButton rblText;
        protected HtmlInputRadioButton rblPic;
        protected HtmlInputRadioButton RbJs;
        protected HtmlInputRadioButton RbFlash;
        protected HtmlInputText txtWidth;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected HtmlInputText txtHeight;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected HtmlInputText txtLink;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected HtmlInputFile fileLargePic;
        protected HtmlInputCheckBox cbxAutoSnail;
        protected HtmlInputFile fileSmallPic;
        protected HtmlInputText txtAltWords;
        protected CheckBox cbxShowStatus;
        protected HtmlInputText txtStartDate;
        protected HtmlInputText txtEndDate;
        protected HtmlInputText txtSortingValue;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected HtmlInputText txtLinkText;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected DropDownList ddlFontSize;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected CheckBoxList cblShowPages;
        protected HtmlTextArea txtJsContent;
        protected HtmlInputText txtFalshLink;
        protected HtmlInputText txtFlashWidth;
        protected HtmlInputText txtFlashHeight;
        protected Button btnAdd;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            // The rights value must be set before base.Page_Load, which performs the rights check.
            BrowerRightsIntValue = 19;
            base.Page_Load(sender, e);
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            string exReturnPicUrl = string.Empty;
            string exReturnSmallPicUrl = string.Empty;
            bool isPicExist = false;
            Advertisement adv = new Advertisement();
            // The category's selected value is used twice: it is stored as text in CatName, and it
            // is parsed again below as ShowMethodId.
            adv.CatName = ddlCategory.SelectedItem.Value.Trim();
            adv.Height = txtHeight.Value.Trim();
            adv.Width = txtWidth.Value.Trim();
            // Start and end dates are read from the date boxes; a box that cannot be read gives now.
            adv.IsOpen = cbxShowStatus.Checked ? true : false;
            adv.Link = txtLink.Value.Trim();
            adv.LinkText = txtLinkText.Value.Trim();
            adv.SortingValue = Util.ChangeStrToInt(txtSortingValue.Value.Trim());
            adv.Content = txtJsContent.Value.Trim();
            DateTime endDate, startDate;
            adv.EndDate = DateTime.TryParse(txtEndDate.Value.Trim(), out endDate) ? endDate : DateTime.Now;
            adv.StartDate = DateTime.TryParse(txtStartDate.Value.Trim(), out startDate) ? startDate : DateTime.Now;
            adv.ShowMethodId = Util.ChangeStrToInt(ddlCategory.SelectedValue.Trim());

            adv.FlashUrl = txtFalshLink.Value.Trim();
            // The radio buttons are tested in the order Flash (3), JS (2), picture (1), text (0),
            // and the first checked one wins. If none is checked, Type keeps the value the new
            // Advertisement already has.
            if (RbFlash.Checked)
            {
                adv.Type = 3;
                // Flash adverts replace the trimmed width and height read above with the untrimmed
                // values from the Flash size boxes.
                adv.Height = txtFlashHeight.Value;
                adv.Width = txtFlashWidth.Value;
            }
            else if (RbJs.Checked)
            {
                adv.Type = 2;
            }
            else if (rblPic.Checked)
            {
                adv.Type = 1;
            }
            else if (rblText.Checked)
            {
                adv.Type = 0;
            }

            adv.AltWords = txtAltWords.Value.Trim();
            // ShowPages is always stored as "all"; the cblShowPages selection is not read here.
            adv.ShowPages = "all";
            adv.Languages = ReadOperatorCurrLanguage();

            // Only Type 1 looks up images. If GetPicPath reports no picture, PicPath and
            // SmallPicPath stay as the new object left them, while every other type gets empty
            // strings.
            if (adv.Type == 1)
            {
                // GlobalDefaultPic is passed as the fallback for both the big and the small image,
                // and the auto-thumbnail checkbox decides whether the small image is generated or
                // taken from fileSmallPic.
                isPicExist = GetPicPath(out exReturnPicUrl, out exReturnSmallPicUrl, fileLargePic, fileSmallPic, BackPageParent.GlobalDefaultPic,
                                            BackPageParent.GlobalDefaultPic, AdvertiseBigPicFolderName, AdvertiseSmallPicFolderName, rblPic.Checked, cbxAutoSnail, null, GlobalDefaultPic);
                if (isPicExist)
                {
                    adv.PicPath = exReturnPicUrl;
                    adv.SmallPicPath = exReturnSmallPicUrl;
                }
            }
            else
            {
                adv.PicPath = "";
                adv.SmallPicPath = "";
            }

            // The value returned by Shop.AddAdvertisement is handed to AddAlert, which shows the
            // success or failure message.
            AddAlert(Shop.AddAdvertisement(adv),null);
        }

        /// <summary>
        /// Overrides the base page's data-binding hook; only the sorting box is filled here.
        /// </summary>
        protected override void BindData()
        {
            // Pre-fills the sorting value with the advert table's current maximum + 1 for the
            // operator's language.
            txtSortingValue.Value = Shop.GetMaxSortingValue("MisaZo_Advertisement", ReadOperatorCurrLanguage());
        }
    }
}
