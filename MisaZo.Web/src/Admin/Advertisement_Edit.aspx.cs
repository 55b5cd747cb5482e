/*
 * Admin page that loads one advertisement into an edit form and saves the edited form back. The
 * BindData override reads the AutoId parameter, fetches the record through Shop.GetAdvertisement
 * and fills the controls according to the stored type: 0 text, 1 picture, 2 JS code, 3 Flash. On
 * submit, btnEdit_Click rebuilds a MisaZo.Entity.Advertisement from the controls and works out
 * picture paths for picture ads. It then passes the entity to Shop.EditAdvertisement and hands the
 * result to EditAlert. The record id travels from BindData to the save handler in lblAutoId's
 * text.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public class _Advertisement_Edit : BackPageParent
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
        //显示分类名称
		protected System.Web.UI.WebControls.DropDownList ddlCategory;
        //选中文字图片
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton rblText;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton rblPic;
		protected System.Web.UI.HtmlControls.HtmlInputText txtWidth;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.HtmlControls.HtmlInputText txtHeight;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.HtmlControls.HtmlInputText txtLink;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        //获取大图原文件名
		protected System.Web.UI.HtmlControls.HtmlInputFile fileLargePic;
        //判断是否自动生成小图
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox cbxAutoSnail;
		protected System.Web.UI.WebControls.Image imgOldPic;
        //获取小图原文件名
		protected System.Web.UI.HtmlControls.HtmlInputFile fileSmallPic;
		protected System.Web.UI.HtmlControls.HtmlInputText txtAltWords;
		protected System.Web.UI.WebControls.CheckBox cbxShowStatus;
		protected System.Web.UI.HtmlControls.HtmlInputText txtStartDate;
		protected System.Web.UI.HtmlControls.HtmlInputText txtEndDate;
		protected System.Web.UI.HtmlControls.HtmlInputText txtSortingValue;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.HtmlControls.HtmlInputText txtLinkText;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.DropDownList ddlFontSize;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.CheckBoxList cblShowPages;
		protected System.Web.UI.HtmlControls.HtmlTextArea txtJsContent;
        //Flash路径
        protected System.Web.UI.HtmlControls.HtmlInputText txtFalshLink;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton RbJs;
		protected System.Web.UI.WebControls.Label lblAutoId;
		protected System.Web.UI.WebControls.Button btnEdit;
        //Flash宽度和高度
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton RbFlash;
		protected System.Web.UI.HtmlControls.HtmlInputText txtFlashWidth;
		protected System.Web.UI.HtmlControls.HtmlInputText txtFlashHeight;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// These rights flags, with browsing right 20, are set before base.Page_Load is called,
			// so they already hold their values during that call.
			IsNeedCheckRights = true;
			BrowerRightsIntValue = 20;
			base.Page_Load(sender,e);
		}

        //显示广告信息
        protected override void BindData()
        {
            int autoId = GetPageParamsAndToInt("AutoId");

            #region 参数是否传递
            // A result equal to PageParamReadErrorParams marks a parameter that could not be read;
            // the error tip is shown and no control is filled.
            if (autoId == PageParamReadErrorParams)
            {
                PageParamReadErrorTip();
                return;
            }
            #endregion

            using (DataSet ds = Shop.GetAdvertisement(autoId))
            {
                #region 是否有记录
                // Only the first row of the first table is bound; an empty table shows NonDataTip
                // and leaves the form as it is.
                if (ds.Tables[0].Rows.Count <= 0)
                {
                    NonDataTip();
                    return;
                }
                #endregion

                #region 绑定广告数据
                DataRow Driw = ds.Tables[0].Rows[0];

                // Type decides which radio button is checked. Type 1 also fills width and height,
                // and type 3 fills the Flash fields and unhides their rows. A value outside 0 to 3
                // checks no radio at all.
                int type = Util.ChangeStrToInt(Driw["Type"].ToString());
                if (type == 0)
                {
                    rblText.Checked = true;
                }
                else if (type == 1)
                {
                    rblPic.Checked = true;
                    txtWidth.Value = Driw["width"].ToString();
                    txtHeight.Value = Driw["height"].ToString();
                }
                //绑定JS代码
                else if (type == 2)
                {
                    RbJs.Checked = true;
                }
                //绑定Flash代码
                else if (type == 3)
                {
                    RbFlash.Checked = true;
                    txtFalshLink.Value = Driw["PicPath"].ToString();
                    txtFlashWidth.Value = Driw["Width"].ToString();
                    txtFlashHeight.Value = Driw["Height"].ToString();
                    // The Flash rows are unhidden by client script that clears the display style
                    // of the elements Flash1 and Flash2.
                    ExecuteServerScript("flash1", "$('Flash1').style.display=''");
                    ExecuteServerScript("flash2", "$('Flash2').style.display=''");
                }
                // lblAutoId carries the record id to btnEdit_Click, which reads it back as the key
                // of the update.
                lblAutoId.Text = Driw["autoid"].ToString();
                txtLink.Value = Driw["Link"].ToString();
                txtLinkText.Value = Driw["LinkText"].ToString();
                txtSortingValue.Value = Driw["sortingvalue"].ToString();
                SetSelectedItem(ddlCategory, Driw["CatName"].ToString());
                imgOldPic.ImageUrl = Driw["PicPath"].ToString();
                cbxShowStatus.Checked = ChangeStrToBool(Driw["isopen"].ToString());    //判断是否启用
                txtJsContent.Value = Driw["Content"].ToString();   //绑定代码
                txtAltWords.Value = Driw["AlterWords"].ToString();//绑定注释文字
                txtStartDate.Value = Driw["StartDate"].ToString();
                txtEndDate.Value = Driw["EndDate"].ToString();
                txtFalshLink.Value = Driw["FlashUrl"].ToString();
                // The current large and small picture paths are kept in ViewState under PicPath
                // and SmallPicPath.
                ViewState["PicPath"] = Driw["PicPath"].ToString();
                ViewState["SmallPicPath"] = Driw["SmallPicPath"].ToString();
                #endregion
            }
        }

        //编辑数据库中一条广告记录
		protected void btnEdit_Click(object sender, System.EventArgs e)
		{
            string tmpPicPath = string.Empty;
            string tmPicpath1 = string.Empty;
            // isChangedPic is simply the picture radio's checked state, handed to GetPicPath as
            // its change flag.
            bool isChangedPic = rblPic.Checked; //图片复选框是否被选中

			MisaZo.Entity.Advertisement entity = new MisaZo.Entity.Advertisement();
			#region 获取数据赋值给实体

            entity.CatName = ddlCategory.SelectedItem.Value.Trim();
			// Width and Height start from the picture fields; for a Flash ad they are replaced
			// further down by the Flash fields, which are not trimmed.
			entity.Height = txtHeight.Value.Trim();
			entity.Width = txtWidth.Value.Trim();
			entity.IsOpen = cbxShowStatus.Checked;
			entity.Link = txtLink.Value.Trim();
			entity.LinkText = txtLinkText.Value.Trim();
			entity.SortingValue = Util.ChangeStrToInt(txtSortingValue.Value.Trim());
            entity.Content = txtJsContent.Value.Trim();
            // Start and end dates are read from the date boxes; a box that cannot be read gives now.
            System.DateTime endDate, startDate;
            entity.EndDate = System.DateTime.TryParse(txtEndDate.Value.Trim(), out endDate) ? endDate : System.DateTime.Now;
            entity.StartDate = System.DateTime.TryParse(txtStartDate.Value.Trim(), out startDate) ? startDate : System.DateTime.Now;

			// CatName and ShowMethodId both come from the category dropdown's selected value, the
			// first as trimmed text and the second converted with Util.ChangeStrToInt.
			entity.ShowMethodId = Util.ChangeStrToInt(ddlCategory.SelectedValue.Trim());
			entity.AutoId = Util.ChangeStrToInt(lblAutoId.Text.Trim());
			//Flash Link
    		entity.FlashUrl = txtFalshLink.Value.Trim();
            
            // The radio checks run in this order, so Flash wins over JS, picture and text if more
            // than one is checked; when none is checked Type is not assigned here.
            if(RbFlash.Checked){
                entity.Type = 3;
                entity.Width = txtFlashWidth.Value;
                entity.Height = txtFlashHeight.Value;
            }
            else if (RbJs.Checked) 
            {
                entity.Type = 2;
            }
            else if (rblPic.Checked)
            {
                entity.Type = 1;
            }
            else if (rblText.Checked)
            {
                entity.Type = 0;
            }
            entity.AltWords = txtAltWords.Value.Trim();
            // ShowPages is set to the fixed value "all" on every save, and Languages to the
            // operator's current language from the base page.
            entity.ShowPages = "all";
             entity.Languages = base.ReadOperatorCurrLanguage();
            //判断选择的是否为图片广告

            if (entity.Type == 1)
            {
                // For a picture ad, GetPicPath writes out large and small paths from the two
                // upload controls, with GlobalDefaultPic passed as the fallback and cbxAutoSnail
                // passed along. The paths are copied to the entity only when it returns true;
                // otherwise PicPath and SmallPicPath stay unassigned.
                if (base.GetPicPath(out tmpPicPath, out tmPicpath1, fileLargePic, fileSmallPic, GlobalDefaultPic, GlobalDefaultPic,
                    AdvertiseBigPicFolderName, AdvertiseSmallPicFolderName, isChangedPic,
                    cbxAutoSnail, null, GlobalDefaultPic))
                {
                    entity.PicPath = tmpPicPath;
                    entity.SmallPicPath = tmPicpath1;
                }
            }
            else
            {
                // Every non-picture type saves empty picture paths.
                entity.PicPath = "";
                entity.SmallPicPath = "";
            }
			#endregion
			// The update result from Shop.EditAdvertisement goes straight to EditAlert.
			EditAlert(Logic.Shop.EditAdvertisement(entity), null);
		}
	}
}
