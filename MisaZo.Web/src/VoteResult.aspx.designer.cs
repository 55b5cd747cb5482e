namespace MisaZo.Web
{
    public partial class VoteResult
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Panel p1;
        protected global::System.Web.UI.WebControls.Repeater rpVote;
    }
}
