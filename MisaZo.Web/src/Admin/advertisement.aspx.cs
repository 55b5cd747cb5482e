/*
 * Lists advertisements for admins in a paged grid, with a search form and single or batch
 * deletion. The inherited page drives the overrides: DefaultDataSet and SearchDataSet each fill an
 * Advertisement query object with a column list and paging values and hand it to Shop. PageDataSet
 * builds the matching count(*) query, BindData binds whatever GetDataSet returns to the grid, and
 * DeleteRecord turns a posted id into a delete. Two helpers turn stored numeric codes into Chinese
 * labels for display.
 */
#region Using NameSpace

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Web.UI;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Common;

#endregion

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 广告管理
    /// </summary>
    public partial class _Advertisement : BackPageParent
    {
        #region Page Load Event

        protected void Page_Load(object sender, EventArgs e)
        {
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 18;

            base.Page_Load(sender, e);
        }

        #endregion

        #region Override DataSet and Bind Method

        /// <summary>
        /// This is the unfiltered listing: only the column list and paging values are set, so no
        /// language or search criteria reach Shop.GetAdvertisement.
        /// </summary>
        protected override DataSet DefaultDataSet()
        {
            Advertisement _colle = new Advertisement();
            _colle.ColumnList = "[AutoId],[CatName],[Type],[IsOpen],[sortingvalue]";
            _colle.PageIndex = this.PageIndex();
            _colle.PageSize = this.PageSize();
            return Shop.GetAdvertisement(_colle);
        }

        /// <summary>
        /// This is the filtered listing, built from the link text, category name, open checkbox and
        /// the operator's current language; Trim drops spaces typed around the search terms.
        /// </summary>
        protected override DataSet SearchDataSet()
        {
            Advertisement _colle2 = new Advertisement();
            _colle2.LinkText = txtLinkText.Value.Trim();
            _colle2.CatName = txtCatname.Value.Trim();
            _colle2.IsOpen = ckbIsOpen.Checked;
            _colle2.Languages = this.ReadOperatorCurrLanguage();
            _colle2.ColumnList = "[AutoId],[CatName],[Type],[IsOpen],[Link]";
            _colle2.PageIndex = this.PageIndex();
            _colle2.PageSize = this.PageSize();

            return Shop.SearchAdvertisement(_colle2);
        }

        protected override DataSet PageDataSet()
        {
            Advertisement _Advert = new Advertisement();
            // ViewState["search"] chooses which query the count runs against. When it is set, the
            // same filters as SearchDataSet are copied, so the total matches the filtered rows the
            // grid pages through.
            if (ViewState["search"] != null)
            {
                _Advert.LinkText = txtLinkText.Value.Trim();
                _Advert.CatName = txtCatname.Value.Trim();
                _Advert.IsOpen = ckbIsOpen.Checked;
                _Advert.Languages = this.ReadOperatorCurrLanguage();
                _Advert.ColumnList = "count(*)";
                return Shop.SearchAdvertisement(_Advert);
            }
            else
            {
                _Advert.ColumnList = "count(*)";
                return Shop.GetAdvertisement(_Advert);
            }
        }

        protected override void BindData()
        {
            griAdvertisement.DataSource = this.GetDataSet();
            griAdvertisement.DataBind();
        }

        protected override void CheckToShowOrHide()
        {
        }

        protected override int DeleteRecord(string paramStr)
        {
            Advertisement _Advert = new Advertisement();

            _Advert.AutoId = Util.ChangeStrToInt(paramStr);
            return Shop.DelAdvertisement(_Advert);
        }

        #endregion

        #region Batch Del Method

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // The hidden field's raw text is passed with 21 to the inherited DeleteInBatch, which
            // performs the removal.
            this.DeleteInBatch(21, hidSelectAll.Value.ToString());
        }

        #endregion

        #region Get Advertisement type name

        /// <summary>
        /// 根据类型ID返回类型名称
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected string ChangeTypeIdToTypeName(object obj)
        {
            string stType = String.Empty;
            // Codes 0 to 3 map to text, image, JS and Flash advertisement. Any other value matches
            // no case and returns the empty string, so "2" gives "JS广告" and "7" gives "".
            switch (Util.ChangeStrToInt(obj.ToString()))
            {
                case 0:
                    stType = "文字广告";
                    break;

                case 1:
                    stType = "图片广告";
                    break;

                case 2:
                    stType = "JS广告";
                    break;

                case 3:
                    stType = "Flash广告";
                    break;
            }
            return stType;
        }

        /// <summary>
        /// 根据类型ID返回类型名称
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected string ChangeCatNameIDToName(object obj)
        {
            string stType = String.Empty;
            // Only codes 1 to 3 have names: top full-width banner, middle horizontal banner and
            // home page right narrow column. 0 or any other number returns an empty string.
            switch (Util.ChangeStrToInt(obj.ToString()))
            {
                case 1:
                    stType = "顶部通栏广告";
                    break;

                case 2:
                    stType = "中部横栏广告";
                    break;

                case 3:
                    stType = "首页右侧窄栏广告";
                    break;
            }
            return stType;
        }

        #endregion

    }
}
