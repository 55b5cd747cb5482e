/*
 * Edits one friend link in the admin area. BindData loads the record named by the "autoid" query
 * parameter into the form and keeps its picture path in ViewState. btnEdit_Click rebuilds a
 * FriendLink from the form and sends it to Logic.Shop.EditFriendLink. Before that, GetPic picks
 * the picture path, so the save depends on the ViewState entry that BindData wrote.
 */
using System;
using System.Data;
using MisaZo.Common;
using MisaZo.Web.UI;
using MisaZo.Entity;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 友情链接编辑界面
    /// </summary>
	public partial class _FriendLink_Edit : BackPageParent
	{
        /// <summary>
        /// Both rights settings are assigned before base.Page_Load is called, so the base load sees
        /// them on this request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 60;
            base.Page_Load(sender, e);
        }


        #region 执行编辑
        /// <summary> 
        ///目录： 执行编辑
        /// </summary> 
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            // A new FriendLink is filled field by field, and AddingTime and AlteringTime, shown
            // only as labels, are not set here.
            FriendLink link = new FriendLink();
            // The id is read again from the query string on save, not from a control on the page.
            link.AutoId = base.GetPageParamsAndToInt("autoid");
            link.LinkStatus = chkLinkStatus.Checked;
            link.linkText = this.txtlinkText.Text.Trim();
            link.linkType = chklinkType.Checked;
            link.linkUrl = this.txtlinkUrl.Text.Trim();
            // GetPic runs before EditFriendLink, so any new upload is stored and the old file
            // handled before the result of the edit is known.
            link.PicPath = GetPic() ;
            link.SortingValue = Util.ChangeStrToInt(this.txtSortingValue.Text.Trim());


            base.EditAlert(Logic.Shop.EditFriendLink(link));
        }

        #endregion
       
        #region 绑定数据
        /// <summary> 
        ///目录： 绑定数据
        /// </summary> 
        protected override void BindData()
        {
            int autoId = base.GetPageParamsAndToInt("autoid");
            // A sentinel read result means the parameter was missing or unreadable, and the form
            // is left empty with an error tip.
            if (autoId != PageParamReadErrorParams)
            {
                using (DataSet modelFriendLink = Logic.Shop.GetFriendLink(autoId))
                {
                    // With no matching row, the no-data tip is shown instead of a filled form.
                    if (modelFriendLink.Tables[0].Rows.Count > 0)
                    {
                        DataRow rowLink = modelFriendLink.Tables[0].Rows[0];

                        this.lblAddingTime.Text = rowLink["AddingTime"].ToString();
                        this.lblAlteringTime.Text = rowLink["AlteringTime"].ToString();
                        this.txtlinkText.Text = rowLink["LinkText"].ToString();
                        // linkType uses Util.ChangeStrToBool, while LinkStatus below uses the
                        // inherited ChangeStrToBool.
                        this.chklinkType.Checked = Util.ChangeStrToBool(rowLink["linkType"].ToString());
                        this.txtlinkUrl.Text = rowLink["LinkUrl"].ToString();
                        //图片绑定、在后台修改
                        this.imgOldPic.Src = rowLink["PicPath"].ToString();
                        // Keeping the path in ViewState lets GetPic reuse or delete it on the
                        // postback that saves the form.
                        this.ViewState["PicPath"] = rowLink["PicPath"].ToString();
                        //排序值
                        this.txtSortingValue.Text = rowLink["SortingValue"].ToString();
                        //状态
                        this.chkLinkStatus.Checked = ChangeStrToBool( rowLink["LinkStatus"].ToString() );
                    }
                    else
                        base.NonDataTip();
                }
            }
            else
                base.PageParamReadErrorTip();
        }
        #endregion
        /// <summary>
        /// 获取图片地址
        /// </summary>
        /// <returns></returns>
        private string GetPic()
        {
            string picUrl = string.Empty;
            // With no upload, the stored path from BindData is kept.
            if (filePicPath.PostedFile == null || filePicPath.PostedFile.ContentLength <= 0)
                picUrl = this.ViewState["PicPath"].ToString();
            else
            {
                // The new file is stored first, and only then is the old one removed from disk,
                // unless it is the shared default picture.
                picUrl = GetOriPicUrl(filePicPath.PostedFile, FriendLinkLogoFolderName);
                this.imgOldPic.Src = picUrl;
                //删除原文件
                if (!this.DefaultFriendLogoPic.Equals(this.ViewState["PicPath"].ToString()))
                    base.DeleteFile(Server.MapPath(this.ViewState["PicPath"].ToString()));
            }
            // This is either the path kept from BindData or the path of the newly stored upload.
            return picUrl;
        }
	}
}
