namespace MisaZo.Web.Admin
{
	public partial class _SystemAnalysis
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.Label lblDomainName;
		protected global::System.Web.UI.WebControls.Label lblHostName;
		protected global::System.Web.UI.WebControls.Label lblServerIp;
		protected global::System.Web.UI.WebControls.Label lblOS;
		protected global::System.Web.UI.WebControls.Label lblPortNum;
		protected global::System.Web.UI.WebControls.Label lblCgiTerm;
		protected global::System.Web.UI.WebControls.Label lblIISVer;
		protected global::System.Web.UI.WebControls.Label lblProgramLanguage;
		protected global::System.Web.UI.WebControls.Label lblApplicationCount;
		protected global::System.Web.UI.WebControls.Label lblNetVersion;
		protected global::System.Web.UI.WebControls.Label lblCacheCount;
		protected global::System.Web.UI.WebControls.Label lblSessionCount;
		protected global::System.Web.UI.WebControls.Label lblProtocol;
		protected global::System.Web.UI.WebControls.Label lblScriptTimeOut;
		protected global::System.Web.UI.WebControls.Label lblServerTime;
		protected global::System.Web.UI.WebControls.Label lblTimeArea;
		protected global::System.Web.UI.WebControls.Label lblCompilationEnging;
		protected global::System.Web.UI.WebControls.Label lblRunTime;
		protected global::System.Web.UI.WebControls.Label lblUserAgent;
		protected global::System.Web.UI.WebControls.Label lblJmail;
		protected global::System.Web.UI.WebControls.Label lblWSShell;
		protected global::System.Web.UI.WebControls.Label lblAdodb;
		protected global::System.Web.UI.WebControls.Label lblXmlHttp;
		protected global::System.Web.UI.WebControls.Label lblRootFolder;
		protected global::System.Web.UI.WebControls.Label lblFolderSize;
	}
}
