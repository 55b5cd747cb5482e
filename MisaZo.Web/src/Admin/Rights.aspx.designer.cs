namespace MisaZo.Web.Admin
{
    public partial class MisaZo_Rights
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblAutoId;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl1;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl2;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl6;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl5;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl3;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl7;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl8;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl9;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl10;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl11;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl12;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl13;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl14;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl15;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl16;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl17;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl18;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl19;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl20;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl21;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl22;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl23;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl24;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl25;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl26;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl27;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl28;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl29;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl30;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl31;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl32;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl4;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl33;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl34;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl35;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl36;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl37;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl38;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl39;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl40;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl42;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl43;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl45;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl46;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl41;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl44;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl47;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl48;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl49;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl50;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl51;
        protected global::System.Web.UI.WebControls.CheckBoxList cbl52;
        protected global::System.Web.UI.WebControls.CheckBoxList CheckBoxList1;
        protected global::System.Web.UI.WebControls.Button btnAdd;
    }
}
