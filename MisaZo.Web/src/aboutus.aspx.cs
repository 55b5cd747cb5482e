/*
 * On load, writes "a b c" with every whitespace character removed, so the response holds "abc";
 * Asc returns the length of its argument, for example 3 for "abc".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;

namespace MisaZo.Web
{
    public class aboutus : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Write(Regex.Replace("a b c", @"[\s]", ""));
        }
        public static int Asc(string character)
        {
            return character.Length;
        }
    }
}
