/*
 * Loads and saves one set of default product settings for the operator's current language.
 * BindData asks GetProInitialData for that language's row and copies each column into a text box
 * or checkbox. btnEdit_Click reads the same controls back into a ProInitialData entity, sets the
 * same language, and passes it to EditProInitialData. The save takes nothing from the loaded row,
 * so the form is the only thing that carries values between the two methods.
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
using MisaZo.Entity;

namespace MisaZo.Web.Admin
{
	/// <summary>
	/// Single settings row holding the default values for new products, per operator language.
	/// </summary>
	public class _ProInitialData : BackPageParent
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
        //保存修改后的买家数量
		protected System.Web.UI.WebControls.TextBox txtBuyNumber;
		/// <summary>
		/// Each numeric box has a required-field validator and a regular-expression validator, so
		/// an empty box is stopped on the page before btnEdit_Click runs.
		/// </summary>
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        //设置是否显示买家
		protected System.Web.UI.WebControls.CheckBox chkShowBuyNumber;
        //保存修改后的点击数量
		protected System.Web.UI.WebControls.TextBox txtClickNumber;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        //设置是否显示点击数量
		protected System.Web.UI.WebControls.CheckBox chkShowClickNumber;
        //保存修改后的积分数量
		protected System.Web.UI.WebControls.TextBox txtDonatePoint;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        //设置是否赠送积分
		protected System.Web.UI.WebControls.CheckBox chkIsDonatePoint;
        //保存修改后的扣除积分的数量
		protected System.Web.UI.WebControls.TextBox txtDeductPoint;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
        //设置是否扣除积分
		protected System.Web.UI.WebControls.CheckBox chkIsDeductPoint;
        //保存修改后的库存预警数
		protected System.Web.UI.WebControls.TextBox txtStockAlertNum;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
        //设置是否含税
		protected System.Web.UI.WebControls.CheckBox chkPricesCalculationType;
        //保存修改后的市场价
		protected System.Web.UI.WebControls.TextBox txtMarketPrice;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator6;
        //是否显示价格
		protected System.Web.UI.WebControls.CheckBox chkShowSelfPrice;
		/// <summary>
		/// Own price and market price have separate display flags and are bound and saved
		/// independently.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox chkShowMarketPrice;
        //设置是否显示库存
		protected System.Web.UI.WebControls.CheckBox chkShowProAmount;
        //设置是否显示重量
		protected System.Web.UI.WebControls.CheckBox chkShowProWeight;
        //设置是否显示积分
		protected System.Web.UI.WebControls.CheckBox chkShowProPoint;
        //保存编辑后信息
		protected System.Web.UI.WebControls.Button btnEdit;
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
            IsNeedCheckRights = true;
            // Right 115 is set before base.Page_Load so the base class can check it against the
            // operator before any data is bound.
            BrowerRightsIntValue = 115; 

            base.Page_Load(sender, e);
		}

        //绑定商品初始数据信息
        protected override void BindData()
        {
            // ColumnList "*" asks for the whole settings row; with no row the form stays empty and
            // a save writes the typed values.
            ProInitialData pInit = new ProInitialData();
            pInit.ColumnList = "*";
            pInit.Languages = base.ReadOperatorCurrLanguage();
            // The using block disposes the DataSet once the controls are filled. The controls hold
            // copies of the text by then.
            using (DataSet ds = Shop.GetProInitialData(pInit))
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Only the first row is read. Any further rows returned for the same language
                    // are ignored.
                    DataRow dr = ds.Tables[0].Rows[0];

                    // ToString on a DBNull column gives an empty string, so a null column leaves
                    // its box blank. The required-field validator then stops a save until a value
                    // is typed.
                    txtBuyNumber.Text = dr["BuyNumber"].ToString();
                    txtClickNumber.Text = dr["ClickNumber"].ToString();
                    txtDeductPoint.Text = dr["DeductPoint"].ToString();
                    txtDonatePoint.Text = dr["DonatePoint"].ToString();
                    txtMarketPrice.Text = dr["MarketPrice"].ToString();
                    txtStockAlertNum.Text = dr["StockAlertNum"].ToString();

                    // The flags are stored as text and turned into bool with ChangeStrToBool, so
                    // whatever that method accepts as true decides the checkbox.
                    chkIsDeductPoint.Checked = ChangeStrToBool(dr["IsDeductPoint"].ToString());
                    chkIsDonatePoint.Checked = ChangeStrToBool(dr["IsDonatePoint"].ToString());
                    chkPricesCalculationType.Checked = ChangeStrToBool(dr["PricesCalculationType"].ToString());
                    chkShowBuyNumber.Checked = ChangeStrToBool(dr["ShowBuyNumber"].ToString());
                    chkShowClickNumber.Checked = ChangeStrToBool(dr["ShowClickNumber"].ToString());
                    chkShowMarketPrice.Checked = ChangeStrToBool(dr["ShowMarketPrice"].ToString());
                    chkShowProAmount.Checked = ChangeStrToBool(dr["ShowProAmount"].ToString());
                    chkShowProPoint.Checked = ChangeStrToBool(dr["ShowProPoint"].ToString());
                    chkShowProWeight.Checked = ChangeStrToBool(dr["ShowProWeight"].ToString());
                    chkShowSelfPrice.Checked = ChangeStrToBool(dr["ShowSelfPrice"].ToString());
                }
            }
        }

        //编辑商品初始数据
		protected void btnEdit_Click(object sender, System.EventArgs e)
		{
			// No AutoId is set on this entity. Apart from the form values, Languages is the only
			// field that identifies which settings are being saved.
			MisaZo.Entity.ProInitialData entity = new MisaZo.Entity.ProInitialData();

			// The counts are parsed with ChangeStrToInt; the regex validators on the page limit
			// what reaches here.
			entity.BuyNumber = ChangeStrToInt(txtBuyNumber.Text.Trim());
			entity.ClickNumber = ChangeStrToInt(txtClickNumber.Text.Trim());
			entity.DeductPoint = ChangeStrToInt(txtDeductPoint.Text.Trim());
			entity.DonatePoint = ChangeStrToInt(txtDonatePoint.Text.Trim());
			entity.IsDeductPoint = chkIsDeductPoint.Checked;
			entity.IsDonatePoint = chkIsDonatePoint.Checked;
            // The settings are saved under the operator's current language, so each language keeps
            // its own defaults.
            entity.Languages = base.ReadOperatorCurrLanguage();
			// MarketPrice is parsed as a decimal, not an int, so fractional prices are kept.
			entity.MarketPrice = ChangeStrToDecimal(txtMarketPrice.Text.Trim());
			entity.PricesCalculationType = chkPricesCalculationType.Checked;
			entity.ShowBuyNumber = chkShowBuyNumber.Checked;
			entity.ShowClickNumber = chkShowClickNumber.Checked;
			entity.ShowMarketPrice = chkShowMarketPrice.Checked;
			entity.ShowProAmount = chkShowProAmount.Checked;
			entity.ShowProPoint = chkShowProPoint.Checked;
			entity.ShowProWeight = chkShowProWeight.Checked;
			entity.ShowSelfPrice = chkShowSelfPrice.Checked;
			// StockAlertNum is parsed in the same way as the other counts. A value that
			// ChangeStrToInt cannot read is saved as whatever that method returns.
			entity.StockAlertNum = ChangeStrToInt(txtStockAlertNum.Text.Trim());

			// The result of EditProInitialData goes to EditAlert, which reports the outcome to the
			// operator. The null second argument matches the other edit pages.
			EditAlert(Shop.EditProInitialData(entity), null);
		}
	}
}
