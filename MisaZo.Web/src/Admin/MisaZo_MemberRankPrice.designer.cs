namespace MisaZo.Web.Admin
{
    public partial class MisaZo_MemberRankPrice
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView griMemberRankPrice;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
