/*
 * Declares class __Pay with a single form field; the class derives from no page class.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace MisaZo.Web
{
    public class __Pay
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
