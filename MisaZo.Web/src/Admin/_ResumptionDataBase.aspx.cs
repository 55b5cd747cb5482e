/*
 * Admin page that restores the shop database from a backup file and lets the operator browse the
 * site folder to pick that file. Page_Load shows the configured database type in a label. The
 * restore handler reads that label back to choose the arguments for Shop.RestoreDB, taking
 * database, user and password values from the parsed ConnString app setting. The browse handler
 * lists one folder under the site root as HTML links, encoding each name separately for the HTML
 * text and for the JavaScript call. It then asks the client to show the list.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Common;
using MisaZo.Web.UI;
using System.IO;
using System.Text;
namespace MisaZo.Web.Admin
{
    public class _ResumptionDataBase : BackPageParent
    {
        protected HtmlForm form1;
        protected HtmlInputHidden Value;
        protected Label lblDBType;
        protected TextBox txtAccPath;
        protected Button btnSee;
        protected Button btnBack;
        protected HtmlGenericControl FileText;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 164;
            base.Page_Load(sender, e);
            // Set on every request after the rights check; click handlers run after Page_Load, so
            // the restore handler reads the current DBType setting from this label.
            this.lblDBType.Text = ConfigurationManager.AppSettings["DBType"].ToString();

        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            //数据库连接字符串
            string connectionPath = ConfigurationManager.AppSettings["ConnString"].ToString();
            string dataBaseName = "";
            string serNames = "";
            string userNames = "";
            string passWords = "";
            // Splits the connection string into key=value pairs, lower-casing each key and
            // treating uid/user id and pwd/password as synonyms; unmatched keys are ignored. For
            // example, "server=db1;database=Shop" gives serNames "db1" and dataBaseName "Shop".
            string[] connStr = connectionPath.Split(';');
            if (connStr.Length > 0)
            {
                for (int i = 0; i < connStr.Length; i++)
                {
                    string[] strlist = connStr[i].ToString().Split('=');
                    if (strlist.Length > 0)
                    {
                        switch (strlist[0].ToString().ToLower())
                        {
                            case "server":
                                serNames = strlist[1].ToString();
                                break;
                            case "database":
                                dataBaseName = strlist[1].ToString();
                                break;
                            case "uid":
                            case "user id":
                                userNames = strlist[1].ToString();
                                break;
                            case "pwd":
                            case "password":
                                passWords = strlist[1].ToString();
                                break;
                        }
                    }

                }
            }
            string connection = ConfigurationManager.AppSettings["ConnString"].ToString();
            string ser = "";
            string dataName = "";
            string userName = "";
            string passWord = "";
            string[] connStrs = connection.Split(';');
            if (connStrs.Length > 0)
            {
                for (int i = 1; i < connStrs.Length - 1; i++)
                {
                    string[] strlist = connStrs[i].ToString().Split('=');
                    if (strlist.Length > 0)
                    {
                        switch (strlist[0].ToString())
                        {
                            case "server":
                                ser = strlist[1].ToString();
                                break;
                            case "database":
                                dataName = strlist[1].ToString();
                                break;
                            case "uid":
                                userName = strlist[1].ToString();
                                break;
                            case "password":
                                passWord = strlist[1].ToString();
                                break;
                        }
                    }

                }
            }
            //获取备份文件路径
            string currPath = this.txtAccPath.Text.Trim();
            // An empty path skips the restore and only asks the operator to choose a backup file.
            if (currPath != "")
            {
                string fileName = currPath;
                bool canRestore = true;
                bool isRestored = true;


                if (canRestore == true)
                {
                    string dbTypes = this.lblDBType.Text.Trim();
                    // Each type calls RestoreDB with a different argument set. Access passes the
                    // backup path and the App_Data .mdb target, SqlServer passes the backup path
                    // and the parsed database name, and MySql adds the parsed user name and
                    // password. The "../" prefix points at the same parent folder that the browse
                    // list is rooted in.
                    switch (dbTypes)
                    {
                        case "Access":
                            isRestored = Shop.RestoreDB("../" + fileName, "../App_Data/MisaZo.mdb", true, "", "", this.lblDBType, "", "");
                            break;
                        case "SqlServer":
                            isRestored = Shop.RestoreDB("", "", true, "../\\" + fileName, dataBaseName, this.lblDBType, "", "");
                            break;
                        case "MySql":
                            isRestored = Shop.RestoreDB("", "", true, "../\\" + fileName, dataBaseName, this.lblDBType, userNames, passWords);
                            break;
                    }
                }

                if (isRestored == true)
                {

                    MsgBox.Alert(MsgBox.PromptTypeConstant.IdentifyPass, "数据库还原成功!");
                }
                else
                {
                    MsgBox.Alert(MsgBox.PromptTypeConstant.IdentifyError, "数据库还原失败!");
                }
            }
            else
            {
                MsgBox.Alert(MsgBox.PromptTypeConstant.RightsNotEnough, "请选择备份文件!");
            }
        }

        protected void btnSee_Click(object sender, EventArgs e)
        {
            // Value is the relative folder path kept in the hidden input; this local hides the
            // field of the same name for the rest of the method.
            string Value = this.Value.Value;

            // rootPath is the folder one level above this page, forced to end with a separator.
            // Without it the prefix test below would let "C:\site" match a sibling such as
            // "C:\site2\".
            string rootPath = Path.GetFullPath(Server.MapPath("../"));
            string separator = Path.DirectorySeparatorChar.ToString();
            if (!rootPath.EndsWith(separator))
            {
                rootPath = rootPath + separator;
            }
            // GetFullPath resolves ".." segments before the check, so a Value such as "../x" ends
            // up above the root and gets an empty listing.
            string dirPath = Path.GetFullPath(rootPath + Value);
            FileSystemInfo[] fsinfos;
            // The second test accepts the root itself when the resolved path has lost its trailing
            // separator, e.g. Value "." resolving to "C:\site" while rootPath is "C:\site\".
            if (dirPath.StartsWith(rootPath, StringComparison.OrdinalIgnoreCase)
                || (dirPath + separator).Equals(rootPath, StringComparison.OrdinalIgnoreCase))
            {
                DirectoryInfo dir = new DirectoryInfo(dirPath);
                fsinfos = dir.GetFileSystemInfos();
            }
            else
            {
                // Paths outside the root get an empty array, which leads to the "无内容" (no content)
                // message below.
                fsinfos = new FileSystemInfo[0];
            }
            string fileListHtml = "";
            if (fsinfos.Length > 0)
            {


                for (int i = 0; i < fsinfos.Length; i++)
                {


                    // Folders get a link calling huaa with the child path, so the operator can
                    // open them; files get a link calling Valueclick. Each name is HTML-encoded
                    // for display and passed through ScriptStringEncode inside the single-quoted
                    // script argument.
                    if (Directory.Exists(Server.MapPath("../") + Value + fsinfos[i].Name))
                    {
                        fileListHtml = fileListHtml + "<img src=\"../Admin/Images/jia.gif\" /><a href=\"javascript:huaa('" + ScriptStringEncode(Value + fsinfos[i].Name) + "')\">" + HttpUtility.HtmlEncode(fsinfos[i].Name) + "</a><br />";
                    }
                    else
                    {

                        fileListHtml = fileListHtml + "<img src=\"../Admin/Images/wen.gif\" /><a href=\"javascript:Valueclick('" + ScriptStringEncode(Value + fsinfos[i].Name) + "')\">" + HttpUtility.HtmlEncode(fsinfos[i].Name) + "</a><br />";


                    }
                }
            }
            else
            {
                fileListHtml = "无内容";
            }
            this.FileText.InnerHtml = fileListHtml;

            // Queues the client call divdisplay() under the key "aa" through the base class.
            BackPageParent.ExecuteServerScript("aa", "divdisplay()");

        }

        private static string ScriptStringEncode(string text)
        {
            StringBuilder sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9'))
                {
                    sb.Append(c);
                }
                else
                {
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
                }
            }
            return sb.ToString();
        }
    }
}
