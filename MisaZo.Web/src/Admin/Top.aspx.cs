/*
 * Does nothing of its own except set IsNeedCheckRights and the rights value 94 before handing
 * Page_Load to the BackPageParent base.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Web.UI;
using MisaZo.Entity;

namespace MisaZo.Web.Admin
{
    public class _Top : BackPageParent
    {
        protected string defaultLanguage;
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            base.IsNeedCheckRights = true;
            base.BrowerRightsIntValue = 94;
            base.Page_Load(sender, e);
        }
    }
}
