/*
 * Code-behind for the financial statistics page. It derives directly from Page rather than
 * BackPageParent, sets no rights value, and its load handler is empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Logic;
using MisaZo.Entity;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 财务统计表
    /// </summary>
    public partial class _FinancialStatistics : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
          
        }
    }
}
