/*
 * Creates a new delivery mode from the form: name, description, picture, weight-based fees,
 * free-delivery threshold, available areas and a per-area charge configuration. BindData suggests
 * a sort value, and BindExtraData fills the area check list. Page_Load also builds areaList, a
 * bracketed list of quoted area names held in a public field the page can read. btnAdd_Click
 * gathers everything into a DeliveryMode stamped with the current time and the operator's
 * language. It reports the result of Shop.AddDeliveryMode through base.AddAlert.
 */
namespace MisaZo.Web.Admin
{
    using MisaZo.Common;
    using MisaZo.Entity;
    using MisaZo.Logic;
    using MisaZo.Web.UI;
    using System;
    using System.Data;
    using System.Text;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class _DeliveryMode_Add : BackPageParent
    {
        /// <summary>
        /// Holds the output of GetDeliveryArea; it is rebuilt on every request in Page_Load and
        /// stays empty until then.
        /// </summary>
        public string areaList = string.Empty;
        protected Button btnAdd;
        protected CheckBoxList cblAvailableAreas;
        protected CheckBox chkIsOpen;
        protected HtmlInputFile fileRelatingPic;
        protected HtmlForm form1;
        protected HtmlInputHidden hidValue;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.RegularExpressionValidator revDefaultFee;
        protected System.Web.UI.WebControls.RegularExpressionValidator revDefaultPlusFee;
        protected System.Web.UI.WebControls.RegularExpressionValidator revPlusFeeWeight;
        protected System.Web.UI.WebControls.RegularExpressionValidator revStartingweight;
        protected RequiredFieldValidator rfvDefaultFee;
        protected RequiredFieldValidator rfvDefaultPlusFee;
        protected RequiredFieldValidator rfvPlusFeeWeight;
        protected RequiredFieldValidator rfvStartingweight;
        protected TextBox txtBackRemarks;
        protected TextBox txtDefaultFee;
        protected TextBox txtDefaultPlusFee;
        protected TextBox txtDeliveryName;
        protected TextBox txtDescription;
        protected TextBox txtNoChargeNum;
        protected TextBox txtPlusFeeWeight;
        protected TextBox txtSortingValue;
        protected TextBox txtStartingWeight;

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            DeliveryMode model = new DeliveryMode {
                AddingTime = DateTime.Now
            };
            int count = this.cblAvailableAreas.Items.Count;
            string str = "";
            // Ticked area names are joined with a "|" after each one, so ticking North and South
            // gives "North|South|". With nothing ticked the string stays empty.
            for (int i = 0; i < count; i++)
            {
                if (this.cblAvailableAreas.Items[i].Selected)
                {
                    str = str + this.cblAvailableAreas.Items[i].Text + "|";
                }
            }
            model.AvailableAreas = str;
            model.BackRemarks = this.txtBackRemarks.Text;
            model.DeliveryModeName = this.txtDeliveryName.Text;
            // Either the uploaded picture's URL or the default delivery logo; see GetDeliveryPic.
            model.DeliveryPic = this.GetDeliveryPic();
            model.Description = this.txtDescription.Text;
            model.IsOpen = new bool?(this.chkIsOpen.Checked);
            model.SortingValue = Util.ChangeStrToInt(this.txtSortingValue.Text);
            model.Languages = this.ReadOperatorCurrLanguage();
            model.AreaChargeConfig = string.Empty;
            model.DefaultFee = Util.ChangeStrToDecimal(this.txtDefaultFee.Text);
            model.DefaultPlusFee = Util.ChangeStrToDecimal(this.txtDefaultPlusFee.Text);
            model.PlusFeeWeight = Util.ChangeStrToDecimal(this.txtPlusFeeWeight.Text);
            model.StartingWeight = Util.ChangeStrToDecimal(this.txtStartingWeight.Text);
            // The per-area charge configuration is taken as text straight from the hidden field
            // hidValue.
            model.AreaChargeConfig = this.hidValue.Value.ToString();
            model.NoChargeConsumingNum = base.ChangeStrToDecimal(this.txtNoChargeNum.Text.Trim());
            base.AddAlert(Shop.AddDeliveryMode(model), null);
        }

        protected override void BindData()
        {
            // The suggested sort value comes from Shop.GetMaxSortingValue for the delivery mode
            // table in the operator's language, placed as text in the box, where the operator may
            // change it.
            this.txtSortingValue.Text = Shop.GetMaxSortingValue("MisaZo_DeliveryMode", this.ReadOperatorCurrLanguage());
        }

        protected override void BindExtraData()
        {
            DeliveryArea area = new DeliveryArea {
                PageIndex = 0,
                ColumnList = "*"
            };
            // Area names serve as both text and value, so the stored area list is by name, not by
            // id.
            // Bound once: a rebind on the postback would clear the areas the operator ticked.
            if (!this.IsPostBack)
                BackPageParent.BindCtrlCBL(Shop.GetDeliveryArea(area), "AreaName", "AreaName", this.cblAvailableAreas);
        }

        /// <summary>
        /// Builds a bracketed list of quoted area names in the operator's language. Each name is
        /// appended as "name", and the final character, the trailing comma, is cut off at the end.
        /// For example, rows North and South give ["North","South"]. With no rows no quote is
        /// written, nothing is cut, and the result is [].
        /// </summary>
        private string GetDeliveryArea()
        {
            StringBuilder builder = new StringBuilder();
            DeliveryArea area = new DeliveryArea {
                Languages = this.ReadOperatorCurrLanguage(),
                ColumnList = "*",
                PageIndex = 0
            };
            using (DataSet set = Shop.GetDeliveryArea(area))
            {
                builder.Append("[");
                if (set.Tables.Count > 0)
                {
                    if (set.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < set.Tables[0].Rows.Count; i++)
                        {
                            DataRow row = set.Tables[0].Rows[i];
                            builder.Append("\"");
                            builder.Append(row["AreaName"].ToString());
                            builder.Append("\"");
                            builder.Append(",");
                        }
                    }
                }
                if (builder.ToString().Contains("\""))
                {
                    builder = new StringBuilder(builder.ToString().Substring(0, builder.ToString().Trim().Length - 1));
                }
                builder.Append("]");
            }
            return builder.ToString();
        }

        private string GetDeliveryPic()
        {
            // A posted, non-empty file is stored through base.GetOriPicUrl in the delivery logo
            // folder, and the returned URL is used. Otherwise the default delivery logo is used.
            if ((this.fileRelatingPic.PostedFile != null) && (this.fileRelatingPic.PostedFile.ContentLength > 0))
            {
                return base.GetOriPicUrl(this.fileRelatingPic.PostedFile, base.DeliveryLogoFolderName);
            }
            return base.DeliveryDefaultLogo;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Rights are set before base.Page_Load runs; 27 is the rights value this page passes.
            base.IsNeedCheckRights = true;
            base.BrowerRightsIntValue = 27;
            base.Page_Load(sender, e);
            // areaList is built after base.Page_Load, on postbacks as well as on first loads.
            this.areaList = this.GetDeliveryArea();
        }
    }
}
