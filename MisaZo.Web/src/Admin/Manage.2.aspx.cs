/*
 * Compresses the shop database when the button is clicked. Page_Load does nothing, so the rights
 * check runs inside the click handler through the base Page_Load. The handler reads DBType and
 * ConnString from appSettings and pulls the Access file path and the SqlServer database name out
 * of the connection string. It hands the one matching its DBType to Shop.CompressDB together with
 * the message label, then alerts the outcome.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;

using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public class _CompDataBase : MisaZo.Web.UI.BackPageParent
    {
        protected HtmlForm form1;
        protected Button btnComp;
        protected Label lblMessage;

        protected void Page_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// 压缩数据库按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnComp_Click(object sender, System.EventArgs e)
        {
            // The rights are set and checked at click time, because nothing runs on load.
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 165;
            base.Page_Load(sender, e);

            string DBType = ConfigurationManager.AppSettings["DBType"].ToString();       /*得到数据库类型*/
            string ConnString = ConfigurationManager.AppSettings["ConnString"].ToString();  /*得到连接字符串*/
            string AccessFile = "";

            // The Access path is the third '=' piece. For example, "Provider=P;Data
            // Source=shop.mdb" splits into "Provider", "P;Data Source" and "shop.mdb".
            string[] sArray = ConnString.Split('=');
            if (sArray.Length > 0)
            {
                AccessFile = sArray[2].ToString();
            }

            string strConn = ConfigurationManager.AppSettings["ConnString"].ToString();
            string database = "", dbserver = "", dbuser = "", dbpass = "";

            // Each ';' part is split on '=' and its key is matched in lower case, so
            // "Database=Shop" sets database to "Shop".
            string[] connstr = ConnString.Split(';');
            if (connstr.Length > 0)
            {
                for (int i = 0; i < connstr.Length; i++)
                {
                    string[] keyValue = connstr[i].ToString().Split('=');

                    if (keyValue.Length > 0)
                    {
                        switch (keyValue[0].ToLower())
                        {
                            case "server":
                                dbserver = keyValue[1].ToString(); break;
                            case "database":
                                database = keyValue[1].ToString(); break;
                            case "uid":
                                dbuser = keyValue[1].ToString(); break;
                            case "pwd":
                                dbpass = keyValue[1].ToString(); break;
                        }
                    }
                }
            }        
            
            // success stays true unless one of the CompressDB calls returns false.
            bool success = true;
            switch (DBType)
            {
                case "Access": success = Shop.CompressDB(AccessFile, lblMessage); break;   /*如果是ACCESS数据库类型*/
                case "SqlServer": success = Shop.CompressDB(database, lblMessage); break;  //如果是MSSQLSERVER数据库类型
                case "MySql": Alert(-1, "当前数据库为MYSQL数据库 暂时本系统不支持数据库压缩功能!"); break;       /*如果是MYSQL数据库类型*/
            }

            if (success)
            {
                Alert(1, "数据库压缩成功!");
            }
            else
            {
                Alert(0, "数据库压缩失败!");
            }
        }
    }
}
