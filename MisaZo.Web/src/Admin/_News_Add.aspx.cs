/*
 * Admin form that adds one news item for the operator's current language. BindData pre-fills the
 * sort value from GetMaxSortingValue on the news table. btnAdd_Click copies the fields, including
 * the editor's HTML body, into a News entity and reports the result of AddNews via AddAlert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using MisaZo.Common;

namespace MisaZo.Web.Admin
{
    public partial class _News_Add : MisaZo.Web.UI.BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 71;
            base.Page_Load(sender, e);
        }
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            MisaZo.Entity.News news = new MisaZo.Entity.News();
            // AddingTime is the server's local time at the moment of submitting.
            news.AddingTime = DateTime.Now;
            news.Content = txtContent.Value.Trim();
            news.IsPublished = chkIsPublished.Checked;
            news.IsTop = chkIsTop.Checked;
            news.Languages=this.ReadOperatorCurrLanguage();
            news.Origin = txtOrigin.Text.Trim();
            news.Publisher = txtPublisher.Text.Trim();
            // The sort value and view count are converted from the trimmed text boxes through
            // Util.ChangeStrToInt.
            news.SortingValue = Util.ChangeStrToInt(txtSortingValue.Text.Trim());
            news.Title = txtTitle.Text.Trim();
            news.ViewNumber = Util.ChangeStrToInt(txtViewNumber.Text.Trim());
            AddAlert(Logic.Shop.AddNews(news),null);
        }
        protected override void BindData()
        {           
            txtSortingValue.Text = Logic.Shop.GetMaxSortingValue("MisaZo_News",this.ReadOperatorCurrLanguage());
        }
        

    }
}
