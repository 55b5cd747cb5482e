/*
 * Product list page code-behind whose Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.UI;

namespace MisaZo.Web.Products
{
    /// <summary>
    /// 商品列表
    /// </summary>
    public class List : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
