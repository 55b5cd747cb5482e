namespace MisaZo.Web
{
    public partial class MisaZo_QueryWords_Add
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox txtKeyWords;

        protected global::System.Web.UI.WebControls.TextBox txtQueryNum;

        protected global::System.Web.UI.WebControls.RadioButtonList rdoStatues;

        protected global::System.Web.UI.WebControls.Button btnAdd;
    }
}
