namespace MisaZo.Web.Admin
{
	public partial class MisaZo_RechargeCard_Add
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton rbInner;
		protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton rbNonInner;
		protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton rbInnerSale;
		protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton rbNonInnerSale;
		protected global::System.Web.UI.HtmlControls.HtmlInputText txtRelatingProId;
		protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton rbSingleAdd;
		protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton rbBatchAdd;
		protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton rbAutoProduced;
		protected global::System.Web.UI.WebControls.TextBox txtQuantity;
		protected global::System.Web.UI.WebControls.TextBox txtCardNum;
		protected global::System.Web.UI.WebControls.TextBox txtCardPwd;
		protected global::System.Web.UI.HtmlControls.HtmlTextArea txtBatch;
		protected global::System.Web.UI.HtmlControls.HtmlInputText txtSeperator;
		protected global::System.Web.UI.WebControls.TextBox txtDonateNum;
		protected global::System.Web.UI.HtmlControls.HtmlSelect ddlSelect;
		protected global::System.Web.UI.WebControls.TextBox txtFaceValue;
		protected global::System.Web.UI.WebControls.TextBox txtPrice;
		protected global::System.Web.UI.HtmlControls.HtmlInputText txtExpiringDate;
		protected global::System.Web.UI.WebControls.TextBox txtAgent;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden query_keyword;
		protected global::System.Web.UI.WebControls.Button btnAdd;
	}
}
