/*
 * Public page whose output is the search list HTML built by ProduceHtmlPage.WriteSearchListFile,
 * using hidSortField's value and a flag parsed from hidSortType.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Web.Html;

namespace MisaZo.Web
{
    public class SearchList : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm formserv;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSortField;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSortType;

        #region 重载的事件和方法

        protected void Page_Load(object sender, System.EventArgs e)
        {
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // The generated HTML is written before base.Render, so it comes ahead of the page's
            // own markup.
            writer.Write(ProduceHtmlPage.WriteSearchListFile(hidSortField.Value, Util.ChangeStrToBool(hidSortType.Value)));

            base.Render(writer);
        }
        #endregion
    }
}
