/*
 * Declares an empty internal class with no members in the MisaZo.Web.Html namespace.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Pay;
using MisaZo.Config;

namespace MisaZo.Web.Html
{
    class HtmlBase
    {
    }
}
