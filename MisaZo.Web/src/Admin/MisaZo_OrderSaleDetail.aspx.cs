/*
 * Code-behind for the sales order detail page. Its Page_Load is empty, sets no rights fields and
 * does not call base.Page_Load, unlike the other admin pages here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 销售单详细
    /// </summary>
    public partial class MisaZo_OrderSaleDetail : MisaZo.Web.UI.BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
          
        }
    }


}
