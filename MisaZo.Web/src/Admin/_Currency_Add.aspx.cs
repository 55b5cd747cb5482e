/*
 * Admin form that adds a currency. BindData prefills the sort value for the operator's language.
 * btnAdd_Click copies the trimmed text fields into a Currency entity, converts the rate and sort
 * value through Util, saves the entity and reports the outcome through AddAlert.
 */
using System;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Web.UI;
namespace MisaZo.Web.Admin
{
    public partial class _Currency_Add : BackPageParent
    {
        #region 页面功能级变量及页面初始化事件区

        protected void Page_Load(object sender, EventArgs e)
        {
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = OperatorLimitList.郑货币管理;
            base.Page_Load(sender, e);
        }
        #endregion
        #region 添加内容

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Currency addModel = new Currency();
            addModel.AddingTime = DateTime.Now;
            addModel.BackRemarks = this.txtBackRemarks.Text.Trim();
            addModel.CurrencyMark = this.txtCurrencyMark.Text.Trim();
            addModel.CurrencyName = this.txtCurrencyName.Text.Trim();
            addModel.Description = this.txtDescription.Text.Trim();
            addModel.ExchangeRate =Util.ChangeStrToDecimal(this.txtExchangeRate.Text.Trim());
            // Languages ties the currency to the operator's current language, the same value
            // BindData uses when it reads the sort value.
            addModel.Languages = ReadOperatorCurrLanguage();
            addModel.SortingValue = Util.ChangeStrToInt(this.txtSortingValue.Text.Trim());
            AddAlert(Logic.Shop.AddCurrency(addModel));
        }
        #endregion

        #region 绑定初始值
        protected override void BindData()
        {
           txtSortingValue.Text= Logic.Shop.GetMaxSortingValue("MisaZo_Currency", ReadOperatorCurrLanguage());
        }
        #endregion
    }
}
