/*
 * Builds a server diagnostics page. On the first request it fills labels with host, request,
 * runtime and application-state figures, probes several COM ProgIDs through TestObject, and totals
 * the size of the application's physical folder with the recursive DirSize. GetSystemVersion and
 * GetIISServerType are public helpers that FetchData does not call.
 */
using System;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.DirectoryServices;
using System.IO;

namespace MisaZo.Web.Admin
{
	public partial class _SystemAnalysis : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			// Data is gathered only on the first request; postbacks reuse what the labels already
			// carry.
			if (!IsPostBack)
				FetchData();
		}

		private void FetchData()
		{
			string strHostName = System.Net.Dns.GetHostName();

			//获取域名
			lblDomainName.Text = Request.ServerVariables["SERVER_NAME"];

			//获取主机名
			lblHostName.Text = strHostName;

			//获取服务器IP
			System.Net.IPAddress[] addressList = System.Net.Dns.GetHostByName(strHostName).AddressList;
			// Each pass overwrites the label, so it ends up showing the last address in the host's
			// list; an empty list leaves it unchanged.
			for (int i = 0; i < addressList.Length; i++)
			{
				lblServerIp.Text = addressList[i].ToString();
			}

			//操作系统
			lblOS.Text = System.Environment.OSVersion.ToString();

			//IIS版本
            lblIISVer.Text = Request.ServerVariables["server_software"];

			//Session最大长度
			System.Web.SessionState.SessionIDManager.SessionIDMaxLength.ToString();

			//服务器时间
            lblServerTime.Text = DateTime.Now.ToLocalTime().ToString();

			//站点目录
			lblRootFolder.Text = Request.ServerVariables["Appl_Physical_Path"];

			//端口号
            lblPortNum.Text = Request.ServerVariables["Server_Port"];

			//服务器使用的HTTP版本
			lblProtocol.Text = Request.ServerVariables["Server_Protocol"];

			//Browser User Agent
			lblUserAgent.Text = Request.ServerVariables["Http_User_Agent"];

			//Common Gateway Interface版本
			lblCgiTerm.Text = Request.ServerVariables["GATEWAY_INTERFACE"];

			//程序描述(Net framwork 版本)
			lblNetVersion.Text = ".NET CLR " + System.Environment.Version.ToString();

			//系统所在的时区
			lblTimeArea.Text = (DateTime.Now - DateTime.UtcNow).TotalHours > 0 ? "+" + (DateTime.Now - DateTime.UtcNow).TotalHours.ToString() : (DateTime.Now - DateTime.UtcNow).TotalHours.ToString();

			//程序默认过期时间
			lblScriptTimeOut.Text = TimeSpan.FromSeconds(Server.ScriptTimeout).ToString();

			//本站已运行时间
			lblRunTime.Text = (System.Environment.TickCount / 3600000.0).ToString("N2");

			//应用程序对象数量
			lblApplicationCount.Text = Application.Contents.Count.ToString();

			//当前Session对象数量
			lblSessionCount.Text = Session.Contents.Count.ToString();

			//cache数量
			lblCacheCount.Text = Cache.Count.ToString();

			//当前服务器开发程序语言
			lblProgramLanguage.Text = System.Globalization.CultureInfo.InstalledUICulture.EnglishName;

			//JMail组件支持
			lblJmail.Text = TestObject("JMail.Message") ? "√" : "<p style=\"color:red;\">Х</p>";

			//WScrīpt.ShĕĬl组件支持
			lblWSShell.Text = TestObject("WScript.Shell") ? "√" : "Х";

			//ADODB组件支持
			lblAdodb.Text = TestObject("Adodb.Connection") ? "√" : "Х";

			//XMLHTTP组件支持
			lblXmlHttp.Text = TestObject("Microsoft.XMLHTTP") ? "√" : "Х";

			// The path is read back from the label filled above, so the size measured is that of
			// Appl_Physical_Path.
			DirectoryInfo dir = new DirectoryInfo(lblRootFolder.Text.Trim());
            // The byte total is divided by 1,048,576 and shown with one decimal, for example
            // 5,242,880 bytes shows as "5.0[M]".
            lblFolderSize.Text = string.Format("{0:0.0}", (decimal)DirSize(dir) / (1024 * 1024)) + "[M]";
		}

		/// <summary>
		/// Adds the lengths of the files in d and, through recursion, in every subdirectory; an
		/// empty tree gives 0. An exception from GetFiles or GetDirectories, such as denied access,
		/// passes up to the caller.
		/// </summary>
		public static long DirSize(DirectoryInfo d)
		{
			long size = 0;
			FileInfo[] fis = d.GetFiles();
			foreach (FileInfo fi in fis)
			{
				size += fi.Length;
			}

			DirectoryInfo[] dis = d.GetDirectories();
			foreach (DirectoryInfo di in dis)
			{
				size += DirSize(di);
			}
			return size;
		}

		//检测服务器是否支持某个组件
		private bool TestObject(string progID)
		{
			try
			{
				// The created object is not kept; any failure to create it, including a ProgID
				// that is not registered, counts as unsupported.
				Server.CreateObject(progID);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// 获取操作系统版本
		/// </summary>
		/// <returns></returns>
		public string GetSystemVersion()
		{
			// Checks run in order and the first match wins, so the specific "NT 5.x" and "NT 6.0"
			// tokens are tested before the bare "NT". A match at position 0 is ignored because the
			// test is IndexOf > 0. For example, an agent containing "Windows NT 5.1" returns
			// "Windows XP".
			string Agent = System.Web.HttpContext.Current.Request.ServerVariables["HTTP_USER_AGENT"];
			if (Agent.IndexOf("NT 4.0") > 0)
			{
				return "Windows NT ";
			}
			if (Agent.IndexOf("NT 5.0") > 0)
			{
				return "Windows 2000";
			}
			if (Agent.IndexOf("NT 5.1") > 0)
			{
				return "Windows XP";
			}
			if (Agent.IndexOf("NT 5.2") > 0)
			{
				return "Windows 2003";
			}
			if (Agent.IndexOf("NT 6.0") > 0)
			{
				return "Windows Vista";
			}
			if (Agent.IndexOf("WindowsCE") > 0)
			{
				return "Windows CE";
			}
			if (Agent.IndexOf("NT") > 0)
			{
				return "Windows NT ";
			}
			if (Agent.IndexOf("9x") > 0)
			{
				return "Windows ME";
			}
			if (Agent.IndexOf("98") > 0)
			{
				return "Windows 98";
			}
			if (Agent.IndexOf("95") > 0)
			{
				return "Windows 95";
			}
			if (Agent.IndexOf("Win32") > 0)
			{
				return "Win32";
			}
			if (Agent.IndexOf("Linux") > 0)
			{
				return "Linux";
			}
			if (Agent.IndexOf("SunOS") > 0)
			{
				return "SunOS";
			}
			if (Agent.IndexOf("Mac") > 0)
			{
				return "Mac";
			}
			if (Agent.IndexOf("Linux") > 0)
			{
				return "Linux";
			}
			if (Agent.IndexOf("Windows") > 0)
			{
				return "Windows";
			}
			return "unknow";
		}


		public enum WebServerTypes { Unknown = 0, IIS4 = 1, IIS5 = 2, IIS6 = 3, IIS7 = 4 };
		#region 根据域名判定服务器类型
		/// <summary>
		/// 根据域名判定服务器类型
		/// </summary>
		/// <param name="DomainName"></param>
		/// <returns></returns>
		public WebServerTypes GetIISServerType(string DomainName)
		{
			// The argument is replaced, so the query always targets the local IIS metabase through
			// ADSI.
			DomainName = "LOCALHOST";
			string Path = "IIS://" + DomainName + "/W3SVC/INFO";
			DirectoryEntry W3Svc = null;
			try
			{
				W3Svc = new DirectoryEntry(Path);
			}
			catch
			{
				return WebServerTypes.Unknown;
			}
			int MajorIISVersion = 5;
			try
			{
				MajorIISVersion = (int)W3Svc.Properties["MajorIISVersionNumber"].Value;
			}
			catch
			{
				// If MajorIISVersionNumber cannot be read or cast to int, the result is IIS5.
				return WebServerTypes.IIS5;
			}
			// 6 maps to IIS6 and 7 to IIS7; any other number, for example 5 or 8, also gives IIS6.
			switch (MajorIISVersion)
			{
				case 6:
					return WebServerTypes.IIS6;
				case 7:
					return WebServerTypes.IIS7;
				default:
					return WebServerTypes.IIS6;
			}
		}
		#endregion

	}
}
