/*
 * Product details page whose load handler is empty and holds no logic.
 */
using System;
using System.Web.UI;

namespace MisaZo.Web.Products
{
    public class Details : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
