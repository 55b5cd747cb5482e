/*
 * Back-office page for switching the site's database between Access, SQL Server and MySql. An
 * administrator picks a type, fills in the server, database, user and password fields or browses
 * for an Access file, runs a connection test, and only then applies the switch. Applying it
 * rewrites the DbType and ConnString appSettings in Web.config, and for MySql and SqlServer it
 * also calls the matching Logic.Shop change method. The test outcome travels between postbacks in
 * ViewState["TestValue"], so btnTest_Click must run before btnChange_Click. The radio list handler
 * toggles which input rows are shown, and btnSee lists a folder under the site root for picking
 * the Access file.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.IO;
using MisaZo.Common;
namespace MisaZo.Web.Admin
{
    public partial class _ChangeDataBase : MisaZo.Web.UI.BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Rights code 166 is assigned before base.Page_Load runs.
            base.IsNeedCheckRights = true;
            base.BrowerRightsIntValue = 166;
            base.Page_Load(sender, e);
            if (!IsPostBack)
            {
                string DBType;
                // On first load the DBType appSetting drives the label and the preselected radio
                // item. It also picks the visible input row: the sql row is hidden for Access, and
                // otherwise the Access path row is hidden.
                DBType = System.Configuration.ConfigurationManager.AppSettings["DBType"].ToString();
                lblDBType.Text = DBType;
                rblDBType.SelectedValue = DBType;
                if (DBType == "Access")
                {
                    sql.Visible = false;
                }
                else
                {
                    Access.Visible = false;
                    sql.Visible = true;
                }
            }
        }

        protected void btnChange_Click(object sender, System.EventArgs e)
        {
            string type = rblDBType.SelectedValue.ToString();
            string accPath = txtAccPath.Text;
            string ndataBase = txtDataBase.Text;
            string username = txtDBUserName.Text;
            string pwd = txtDBPwd.Text;
            string ip = txtServerAdd.Text;
            // All three connection strings are built from the same inputs, and only the one
            // matching the selected type is used below.
            string SQLDBConn = "server=" + ip + ";database=" + ndataBase + ";uid=" + username + ";pwd=" + pwd + "";
            string MYSQLDBConn = "server=" + ip + ";user id=" + username + ";password=" + pwd + ";database=" + ndataBase;
            string ACCDBConn = "";
            // The Access string carries Password and User ID only when both fields are filled. If
            // either is empty, for example user "sa" with no password, it holds just the provider
            // and the file path resolved against the folder one level above this page.
            if ((username == "") || (pwd == ""))
            {
                ACCDBConn = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + (this.Server.MapPath("../") + accPath);
            }
            else
            {
                ACCDBConn = "Provider=Microsoft.Jet.OLEDB.4.0;Password=" + pwd + ";User ID=" + username + ";Data Source=" + this.Server.MapPath("../") + accPath;
            }
            // ViewState["TestValue"] exists only after btnTest_Click has run on this page. Without
            // a prior test the switch only shows an alert.
            if ((ViewState["TestValue"] == null))
            {
                Alert(0, "请您先测试连接!");
            }
            else
            {
                bool tvalue;
                // The stored flag is the last test result, and false shows the failure alert
                // without changing anything.
                tvalue = Convert.ToBoolean(ViewState["TestValue"]);
                if ((tvalue == true))
                {
                    switch (type)
                    {
                        // For MySql and SqlServer the logic layer receives the new connection
                        // before Web.config is rewritten. Access only updates Web.config, and only
                        // when a path was entered.
                        case "MySql":
                            MisaZo.Logic.Shop.ChangeMySql(MYSQLDBConn);
                            this.SetXmlNodeValue("DbType", type);
                            this.SetXmlNodeValue("ConnString", MYSQLDBConn);
                            this.ViewState["Test"] = MYSQLDBConn;
                            break;
                        case "SqlServer":
                            MisaZo.Logic.Shop.ChangeMSSql(SQLDBConn);
                            this.SetXmlNodeValue("DbType", type);
                            this.SetXmlNodeValue("ConnString", SQLDBConn);
                            this.ViewState["Test"] = SQLDBConn;
                            break;
                        case "Access":
                            if (txtAccPath.Text != "")
                            {
                                this.SetXmlNodeValue("DbType", type);
                                this.SetXmlNodeValue("ConnString", ACCDBConn);
                                this.ViewState["Test"] = ACCDBConn;
                            }
                            else
                            {
                                Alert(0, "程序无法寻找到有效路径 请选择数据库!");
                            }
                            break;
                    }
                    // The page redirects to itself after any switch attempt, including an Access
                    // attempt with no path. The fresh first load then re-reads the DBType setting.
                    Response.Redirect("MisaZo_DataBase_Change.aspx");
                    Alert(1, "数据库切换成功!");
                }
                else
                {
                    Alert(0, "数据库切换失败!请重新操作!");
                }
            }
        }

        /// <summary>
        /// Builds the same three connection strings as btnChange_Click, with the SQL Server keys
        /// cased differently, and runs the matching Util test. The outcome is kept for the later
        /// switch.
        /// </summary>
        protected void btnTest_Click(object sender, System.EventArgs e)
        {
            string accPath = txtAccPath.Text;
            string type = rblDBType.SelectedValue.ToString();
            string ndataBase = txtDataBase.Text;
            string username = txtDBUserName.Text;
            string pwd = txtDBPwd.Text;
            string ip = txtServerAdd.Text;
            string SQLDBConn = "Server=" + ip + ";DataBase=" + ndataBase + ";uid=" + username + ";pwd=" + pwd + "";
            string MYSQLDBConn = "server=" + ip + ";user id=" + username + ";password=" + pwd + ";database=" + ndataBase + "";
            string ACCDBConn = "";
            if ((username == "") || (pwd == ""))
            {
                ACCDBConn = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + (this.Server.MapPath("../") + accPath);
            }
            else
            {
                ACCDBConn = "Provider=Microsoft.Jet.OLEDB.4.0;Password=" + pwd + ";User ID=" + username + ";Data Source=" + this.Server.MapPath("../") + accPath;
            }
            // flag keeps its initial true when the selected type matches none of the cases below.
            bool flag = true;
            switch (type)
            {
                case "MySql":
                    flag = MisaZo.Common.Util.TestMYSQL(MYSQLDBConn);
                    break;
                case "SqlServer":
                    flag = MisaZo.Common.Util.TestMSSql(SQLDBConn);
                    break;
                case "Access":
                    flag = MisaZo.Common.Util.TestAccess(ACCDBConn);
                    break;
            }
            // Kept in view state so it survives to the postback from the switch button. A new test
            // overwrites any earlier result.
            ViewState["TestValue"] = flag;
        }

        public void SetXmlNodeValue(string key, string strValue)
        {
            string path = @"/configuration/appSettings/add[@key='?']";
            XmlDocument doc = new XmlDocument();
            // Clearing XmlResolver stops the load from resolving external DTDs or entities.
            doc.XmlResolver = null;
            string filename = this.Server.MapPath("../Web.config");
            doc.Load(filename);
            XmlNode node = doc.SelectSingleNode(path.Replace("?", key));
            if (node == null)
            {
                throw new ArgumentException("没有找到<add key='" + key + "' value=\"\"/>的配置节");
            }
            node.Attributes["value"].InnerText = strValue;
            doc.Save(filename);
        }

        /// <summary>
        /// Choosing Access shows the path and password-confirm rows, hides the server rows sql and
        /// sql1, and puts the text "NULL" into the database and server boxes instead of leaving
        /// them empty. SqlServer and any other value, such as MySql, hide the Access row, clear all
        /// four text boxes and show all four sql rows.
        /// </summary>
        protected void RadioButtonList1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string type = rblDBType.SelectedValue.ToString();
            if (type == "Access")
            {
                Access.Visible = true;
                txtDataBase.Text = "NULL";
                txtServerAdd.Text = "NULL";
                sql.Visible = false;
                sql1.Visible = false;
                sql2.Visible = true;
                sql3.Visible = true;
                RePwd.Visible = true;
            }
            else if (type == "SqlServer")
            {
                Access.Visible = false;
                txtDataBase.Text = "";
                txtDBPwd.Text = "";
                txtDBUserName.Text = "";
                txtServerAdd.Text = "";
                sql.Visible = true;
                sql1.Visible = true;
                sql2.Visible = true;
                sql3.Visible = true;
            }
            else
            {
                Access.Visible = false;
                txtDataBase.Text = "";
                txtDBPwd.Text = "";
                txtDBUserName.Text = "";
                txtServerAdd.Text = "";
                sql.Visible = true;
                sql1.Visible = true;
                sql2.Visible = true;
                sql3.Visible = true;
            }
        }

        /// <summary>
        /// Lists the folder named by the hidden Value field, under the site root, as HTML links in
        /// FileText, then runs the client function divdisplay. Directories link to hua and files
        /// link to Valueclick, each with its relative path. An empty folder shows the 无内容 text.
        /// </summary>
        protected void btnSee_Click(object sender, System.EventArgs e)
        {
            string path = Value.Value;
            string root = this.Server.MapPath("../");
            // The root gets a trailing separator and the requested path is resolved to a full
            // path. If the result does not start with the root, the handler returns with no
            // output. Adding a separator to the target lets the root itself match: root C:\site\
            // with path "" resolves to C:\site, which is compared as C:\site\.
            string rootFull = Path.GetFullPath(root);
            if (!rootFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                rootFull = rootFull + Path.DirectorySeparatorChar;
            }
            string target = Path.GetFullPath(root + path);
            if (!(target + Path.DirectorySeparatorChar).StartsWith(rootFull, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            DirectoryInfo dir = new DirectoryInfo(root + path);
            FileSystemInfo[] fileinfos = dir.GetFileSystemInfos();
            string text = "";
            if (fileinfos.Length > 0)
            {
                for (int i = 0; i <= fileinfos.Length - 1; i++)
                {
                    // The link is JavaScript-string encoded for the quoted argument and then
                    // HTML-attribute encoded for the href. The display name is HTML encoded
                    // because both end up in InnerHtml.
                    string link = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(path + fileinfos[i].Name));
                    string name = HttpUtility.HtmlEncode(fileinfos[i].Name);
                    // Directories are told apart from files by checking the combined path on disk,
                    // not by the FileSystemInfo type.
                    if (Directory.Exists(root + path + fileinfos[i].Name))
                    {
                        text = text + ("<img src=\"../Admin/Images/jia.gif\" /><a href=\"javascript:hua(\'" + link + "\')\">" + name + "</a><br />");
                    }
                    else
                    {
                        text = text + ("<img src=\"../Admin/Images/wen.gif\" /><a href=\"javascript:Valueclick(\'" + link + "\')\">" + name + "</a><br />");
                    }
                }
            }
            else
            {
                text = "无内容";
            }
            FileText.InnerHtml = text;
            _ChangeDataBase.ExecuteServerScript("aa", "divdisplay()");
        }
    }
}
