/*
 * Adds a friend link from the form fields, an optional uploaded logo and the operator's current
 * language. BindData prefills the sort order field from Shop.GetMaxSortingValue for the link
 * table. btnAdd_Click builds the entity, calling GetPic for the logo path, then reports the
 * Shop.AddFriendLink result through base.AddAlert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class _FriendLink_Add :BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e) 
        {
            base.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 59;
            base.Page_Load(sender, e);

        }

        //---新增记录---
        #region 新增记录
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            FriendLink entity = new FriendLink();

            entity.AddingTime = DateTime.Now;
            entity.LinkStatus = chkCheckStatus.Checked;
            entity.linkText = txtLinkText.Text.Trim();
            entity.linkUrl = txtLinkUrl.Text.Trim();
            entity.PicPath = GetPic();
            entity.SortingValue = Util.ChangeStrToInt(txtSortingValue.Text.Trim());
            entity.Languages = base.ReadOperatorCurrLanguage();
            // The link type is stored as a bool parsed from the radio list's selected value.
            entity.linkType = base.ChangeStrToBool(rblLinkType.SelectedValue.Trim());
            base.AddAlert(Shop.AddFriendLink(entity), null);

        }
        #endregion

        #region 绑定数据
        protected override void BindData()
        {
            //在这里绑定程序计算出的最大排序值
            //计算出目前数据表中商品排序数字最大值并加1赋予new edit
            this.txtSortingValue.Text = Shop.GetMaxSortingValue("MisaZo_FriendLink", base.ReadOperatorCurrLanguage());



        }
        #endregion


        #region 取得强大的Logo文件
        private string GetPic()
        {
            // Starts from the default logo and replaces it only when a file was posted with a
            // nonzero length; an empty file input keeps the default path.
            string path = this.DefaultFriendLogoPic;
            if (this.filePicPath.PostedFile != null &&
             this.filePicPath.PostedFile.ContentLength > 0)
            {
                path = base.GetOriPicUrl(this.filePicPath.PostedFile, this.FriendLinkLogoFolderName);
            }
            return path;
        }
        #endregion
    }
}
