/*
 * Backs up the shop database from the values in the ConnString and DBType app settings. The click
 * handler splits ConnString twice into key=value segments to collect the server, database name,
 * user and password, and takes the text after its last backslash as a file name. It then builds a
 * time stamp and calls Shop.BackupDB with arguments chosen by the DBType text that Page_Load puts
 * into lblDBType. BackupDB writes its own messages to lblMessgae, and its result picks the final
 * alert.
 */
namespace MisaZo.Web.Admin
{
    using MisaZo.Common;
    using MisaZo.Logic;
    using MisaZo.Web.UI;
    using System;
    using System.Configuration;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Backs up the shop database; the kind of backup follows the DBType app setting shown on the
    /// page.
    /// </summary>
    public class _BackupDataBase : BackPageParent
    {
        protected Button btnBack;
        protected HtmlForm form1;
        protected Label lblDBType;
        protected Label lblMessgae;

        protected void btnBack_Click(object sender, EventArgs e)
        {
            string str = ConfigurationManager.AppSettings["ConnString"].ToString();
            string dbName = "";
            string server = "";
            string userId = "";
            string pwd = "";
            char[] separator = new char[] { ';' };
            string[] parts = str.Split(separator);
            if (parts.Length > 0)
            {
                // This pass skips the first and last segments and matches keys case-sensitively,
                // with "password" as the password key; a segment without "=" throws on pair[1].
                for (int i = 1; i < parts.Length - 1; i++)
                {
                    separator = new char[] { '=' };
                    string[] pair = parts[i].ToString().Split(separator);
                    if (pair.Length > 0)
                    {
                        switch (pair[0].ToString())
                        {
                            case "server":
                                server = pair[1].ToString();
                                break;
                            case "database":
                                dbName = pair[1].ToString();
                                break;
                            case "uid":
                                userId = pair[1].ToString();
                                break;
                            case "password":
                                pwd = pair[1].ToString();
                                break;
                        }
                    }
                }
            }
            // Second pass over the same string: all segments, keys lower-cased, and "pwd" as the
            // password key.
            str = ConfigurationManager.AppSettings["ConnString"].ToString();
            string localDbName = "";
            string localServer = "";
            string localUserId = "";
            string localPwd = "";
            separator = new char[] { ';' };
            string[] localParts = str.Split(separator);
            if (localParts.Length > 0)
            {
                // Keys are lower-cased but not trimmed, so "; uid=sa" with a space after the
                // semicolon matches no case and leaves localUserId empty;
                // "Server=.;Database=Shop;Uid=sa;Pwd=x" gives ".", "Shop", "sa" and "x".
                for (int i = 0; i < localParts.Length; i++)
                {
                    separator = new char[] { '=' };
                    string[] pair = localParts[i].ToString().Split(separator);
                    if (pair.Length > 0)
                    {
                        switch (pair[0].ToString().ToLower())
                        {
                            case "server":
                                localServer = pair[1].ToString();
                                break;
                            case "database":
                                localDbName = pair[1].ToString();
                                break;
                            case "uid":
                            case "user id":
                                localUserId = pair[1].ToString();
                                break;
                            case "pwd":
                            case "password":
                                localPwd = pair[1].ToString();
                                break;
                        }
                    }
                }
            }
            str = ConfigurationManager.AppSettings["ConnString"].ToString();
            // Split always returns at least one element, so with no backslash the whole connection
            // string becomes dbFileName.
            separator = new char[] { '\\' };
            // The text after the last backslash is taken as the database file name, used only for
            // Access.
            string[] pathParts = str.Split(separator);
            string dbFileName = "";
            if (pathParts.Length > 0)
            {
                dbFileName = pathParts[pathParts.Length - 1].ToString();
            }
            // Stamp depends on the server's date format: removing "-", "/", ":" and spaces, then
            // appending the seconds again, so it repeats the seconds digits.
            string now = DateTime.Now.ToString();
            string second = DateTime.Now.Second.ToString();
            string noDashes = now.Replace("-", "").Replace("/", "");
            string noColons = noDashes.Replace(":", "");
            string noSpaces = noColons.Replace(" ", "");
            // If the time text ends in "13:07:09" and Second is 9, the stamp ends in "1307099".
            string timeStamp = noSpaces + second;
            // An unrecognised DBType matches no case and is reported as success.
            bool success = true;
            switch (this.lblDBType.Text.Trim())
            {
                case "Access":
                    // Access copies the database file found under App_Data into App_Data and needs
                    // no login values.
                    success = Shop.BackupDB("../App_Data/" + dbFileName + "", "../App_Data/", "", "", true, this.lblMessgae, "", "", "");
                    break;
                case "MySql":
                    // MySql uses only the parsed user and password, and the backup name is "MYSQL"
                    // plus the stamp.
                    success = Shop.BackupDB("", "", "../App_Data/", "", true, this.lblMessgae, localUserId, localPwd, "MYSQL" + timeStamp);
                    break;
                case "SqlServer":
                    // SqlServer writes to an App_Data path ending in "SqlServer" plus the stamp,
                    // for the database named in the connection string.
                    success = Shop.BackupDB("", "", "../App_Data/SqlServer" + timeStamp, localDbName, true, this.lblMessgae, "", "", "");
                    break;
            }
            if (success)
            {
                MsgBox.Alert(1, "备份成功!");
            }
            else
            {
                MsgBox.Alert(0, "备份失败!");
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            base.IsNeedCheckRights = true;
            base.BrowerRightsIntValue = 163;
            base.Page_Load(sender, e);
            // Set on every request after the base load, so the click handler, which runs later in
            // the page lifecycle, sees the current setting.
            this.lblDBType.Text = ConfigurationManager.AppSettings["DBType"].ToString();
        }
    }
}
