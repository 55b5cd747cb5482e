/*
 * Admin page that adds a query keyword. btnAdd_Click builds a QueryWords record from the form and
 * saves it through Logic.Shop.AddQueryWords, and Page_Load sets rights value 51, the same value
 * the edit page uses.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Web.UI;
using MisaZo.Entity;
namespace MisaZo.Web
{
    public partial class MisaZo_QueryWords_Add : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 51;
            base.Page_Load(sender, e);
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            QueryWords qw = new QueryWords();
            qw.KeyWords = txtKeyWords.Text;
            // Adder is always the fixed name admin, the IP comes from GetUserIP and the time is
            // the server's current local time. txtQueryNum must hold an integer or Convert.ToInt32
            // throws.
            qw.Adder = "admin";
            qw.AdderIp = GetUserIP();
            qw.AddingTime = DateTime.Now;
            qw.QueryNum = Convert.ToInt32(txtQueryNum.Text);
            qw.Status = Convert.ToBoolean(rdoStatues.SelectedValue);
            int ret = Logic.Shop.AddQueryWords(qw);

            AddAlert(ret, null);
        }
    }
}
