/*
 * Edits one delivery mode: its name, sort order, open flag, texts, logo, weight-based fees,
 * NoChargeConsumingNum amount, per-area charge settings and reachable areas. BindData fills the
 * area checkbox list, loads the record, ticks its stored areas, and keeps the record id and logo
 * path in ViewState. btnEdit_Click reads both back from ViewState, so the record must have been
 * bound on an earlier request. Every Page_Load also rebuilds areaList, a bracketed list of quoted
 * area names.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Common;
using MisaZo.Plugin;
using MisaZo.Web.UI;
using FredCK.FCKeditorV2;


namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 送货方式编辑页
    /// </summary>
    public partial class _DeliveryMode_Edit : MisaZo.Web.UI.BackPageParent
    {
        /// <summary>
        /// Both strings are protected so the page markup can emit them. areaList is set on every
        /// load; areaConfig is set only when BindData finds the record.
        /// </summary>
        protected string areaList=string.Empty;
        protected string areaConfig=string.Empty;

        /// <summary>
        /// 加载页面
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 28;

            base.Page_Load(sender, e);

            // This runs after base.Page_Load on postbacks too, so the list is present whichever
            // button handler follows.
            this.areaList = GetDeliveryArea();            
        }

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            DeliveryMode deliveryMode = new DeliveryMode();
            deliveryMode.SortingValue = Util.ChangeStrToInt(txtSortingValue.Text);
            deliveryMode.IsOpen = this.chkIsOpen.Checked;
            deliveryMode.Description = this.txtDescription.Text;
            deliveryMode.DeliveryModeName = this.txtDeliveryModeName.Text;
            deliveryMode.BackRemarks = this.txtBackRemarks.Text;
            // This reads the id that BindData stored; if it was never stored, ViewState["autoid"]
            // is null and ToString throws.
            deliveryMode.AutoId = Util.ChangeStrToInt(ViewState["autoid"].ToString());

            // Any upload is saved, and the old logo possibly deleted, here, before
            // Shop.EditDeliveryMode is called.
            deliveryMode.DeliveryPic = this.GetDeliveryPic();
            // The charge configuration is taken from the hidden field as posted, only trimmed and
            // not parsed here.
            deliveryMode.AreaChargeConfig = this.hidValue.Value.Trim();

            deliveryMode.DefaultFee = Util.ChangeStrToDecimal(this.txtDefaultFee.Text.Trim());
            deliveryMode.DefaultPlusFee = Util.ChangeStrToDecimal(this.txtDefaultPlusFee.Text.Trim());
            deliveryMode.PlusFeeWeight = Util.ChangeStrToDecimal(this.txtPlusFeeWeight.Text.Trim());
            deliveryMode.StartingWeight = Util.ChangeStrToDecimal(this.txtStartingWeight.Text.Trim());
            deliveryMode.NoChargeConsumingNum = ChangeStrToDecimal(this.txtNoChargeNum.Text.Trim());

            #region 地区配置
            ListItemCollection li = this.cblAvailableAreas.Items;
            int len = li.Count;
            string sAreaConfig = "";

            // Each ticked item's text is appended with a trailing '|': e.g. ticking "North" and
            // "South" gives "North|South|". No ticks gives an empty string.
            for (int i = 0; i < len; i++)
            {
                if (li[i].Selected==true)
                {
                    sAreaConfig = sAreaConfig + li[i].Text + "|";
                }
            }
            deliveryMode.AvailableAreas = sAreaConfig;            
            #endregion

            this.EditAlert(Shop.EditDeliveryMode(deliveryMode));
        }

        #region 重写绑定数据方法
        /// <summary>
        /// 重写绑定数据方法
        /// </summary>
        protected override void BindData()
        {
            DeliveryArea area = new DeliveryArea();
            area.ColumnList = "[AutoId],[AreaName]";
            area.PageIndex = 0;
            // The checkbox items must exist before the stored areas are ticked below; AreaName
            // serves as both text and value.
            BindCtrlCBL(Shop.GetDeliveryArea(area),"AreaName","AreaName",this.cblAvailableAreas);

            DeliveryMode deliveryMode = new DeliveryMode();

            int autoId = this.GetPageParamsAndToInt("autoid");

            if (autoId != PageParamReadErrorParams)
            {
                // Stored so btnEdit_Click can find the record on postback.
                ViewState["autoid"] = autoId;
                DataSet ds = Shop.GetDeliveryMode(autoId);

                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = ds.Tables[0].Rows[0];

                    txtDeliveryModeName.Text = dr["DeliveryModeName"].ToString();
                    txtSortingValue.Text = dr["SortingValue"].ToString();

                    string sAreaConfig = dr["AvailableAreas"].ToString();
                    
                    // For "North|South|" the split gives "North", "South" and a final empty entry.
                    // The empty entry ticks nothing unless an area has an empty name.
                    if (sAreaConfig.Split('|')!=null && sAreaConfig.Split('|').Length>0)
                    {
                        string[] configList = sAreaConfig.Split('|');
                        int icLen = configList.Length;                        
                        
                        for (int i = 0; i < icLen; i++)
                        {
                            int areaLen = this.cblAvailableAreas.Items.Count;
                            // Matching is by display text, so every item whose text equals an
                            // entry is ticked. Stored names not in the list are ignored.
                            for (int n = 0; n < areaLen; n++)
                            {
                                if (this.cblAvailableAreas.Items[n].Text == configList[i].ToString())
                                {
                                    this.cblAvailableAreas.Items[n].Selected =true;
                                }
                            }
                            
                        }
                    }

                    imgOldPic.Src = dr["DeliveryPic"].ToString();
                    // The current path is kept so GetDeliveryPic can reuse it when no file is
                    // uploaded, or remove the file when an upload replaces it.
                    ViewState["deliverypic"] = dr["DeliveryPic"].ToString();

                    chkIsOpen.Checked = Util.ChangeStrToBool(dr["IsOpen"].ToString());
                    txtBackRemarks.Text = dr["BackRemarks"].ToString();
                    txtDescription.Text = dr["Description"].ToString();
                    this.areaConfig = dr["AreaChargeConfig"].ToString();

                    this.txtStartingWeight.Text = dr["StartingWeight"].ToString();
                    this.txtPlusFeeWeight.Text = dr["PlusFeeWeight"].ToString();
                    this.txtDefaultPlusFee.Text = dr["DefaultPlusFee"].ToString();
                    this.txtDefaultFee.Text = dr["DefaultFee"].ToString();
                    this.txtNoChargeNum.Text = dr["NoChargeConsumingNum"].ToString();

                    ds.Dispose();
                }
                else
                {
                    NonDataTip();
                }
            }
            else
            {
                PageParamReadErrorTip();
            }
        }
        #endregion

        #region 获取送货方式添加到数据库的图片地址
        /// <summary>
        /// 获取送货方式添加到数据库的图片地址
        /// </summary>
        /// <returns>送货方式图片的地址</returns>
        private string GetDeliveryPic()
        {
            string deliveryPic = string.Empty;

            // With no file chosen or an empty upload, the logo path stored in ViewState by
            // BindData is kept.
            if (this.fileRelatingPic.PostedFile == null || this.fileRelatingPic.PostedFile.ContentLength <= 0)
            {
                deliveryPic = this.ViewState["deliverypic"].ToString();
            }
            else
            {
                deliveryPic = this.GetOriPicUrl(this.fileRelatingPic.PostedFile, DeliveryLogoFolderName);
                this.imgOldPic.Src = deliveryPic;
                // The old file is deleted only when its path differs from DeliveryDefaultLogo, so
                // the default image is kept.
                if (!this.DeliveryDefaultLogo.Equals(this.ViewState["deliverypic"].ToString()))
                    this.DeleteFile(Server.MapPath(this.ViewState["deliverypic"].ToString()));
            }

            return deliveryPic;
        }
        #endregion

        /// <summary>
        /// 获取目前送货方式可送达地区
        /// </summary>
        /// <returns></returns>
        private string GetDeliveryArea()
        {
            // Builds e.g. ["A","B"] from two AreaName rows, or [] when there are none, reading all
            // columns for the operator's current language.
            StringBuilder areaCfg = new StringBuilder();

            DeliveryArea area = new DeliveryArea();
            area.PageIndex = 0;
            area.ColumnList = "*";
            area.Languages = this.ReadOperatorCurrLanguage();
            using (DataSet ds = Shop.GetDeliveryArea(area))
            {
                areaCfg.Append("[");
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = null;
                        for (int n = 0; n < ds.Tables[0].Rows.Count; n++)
                        {
                            dr = ds.Tables[0].Rows[n];
                            areaCfg.Append("\"");
                            areaCfg.Append(dr["AreaName"].ToString());
                            areaCfg.Append("\"");
                            areaCfg.Append(",");
                        }
                    }
                }
                // A quote appears only if at least one name was appended. In that case the last
                // character, the trailing comma, is cut: ["A","B", becomes ["A","B" before the
                // closing bracket is added.
                if (areaCfg.ToString().Contains(@"""")==true)
                {
                    areaCfg = new StringBuilder(areaCfg.ToString().Substring(0, areaCfg.ToString().Trim().Length - 1));
                }
                areaCfg.Append("]");
            }
            return areaCfg.ToString();
        }
    }
}
