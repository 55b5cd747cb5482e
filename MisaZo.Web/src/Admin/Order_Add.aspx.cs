/*
 * Serves its markup unchanged; Page_Load does no work.
 */
using System;

namespace MisaZo.Web.Admin
{
	public partial class _Order_Add : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{

		}
	}
}
