/*
 * Install page whose button runs setup from the form fields. Installing.TestDataBase gets the
 * connection values first. Installing.StartInstall then gets the same values plus the admin name,
 * the admin password and Global.AllRights.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using MisaZo.Config;
using MisaZo.Setup;

namespace MisaZo.Web
{
    /// <summary>
    /// 安装页：先测试数据库连接，再安装（建表、写Web.config、添加拥有全部权限的管理员、复制SiteFile）
    /// </summary>
    public class Install : System.Web.UI.Page
    {
        protected DropDownList ddlDbType;
        protected TextBox txtDbIp;
        protected TextBox txtDbName;
        protected TextBox txtUid;
        protected TextBox txtPwd;
        protected TextBox txtFilePathAndDbName;
        protected TextBox txtUserName;
        protected TextBox txtPassWord;
        protected Button btnInstall;

        protected void btnInstall_Click(object sender, EventArgs e)
        {
            // The database password is passed untrimmed, so spaces in it are kept, while the other
            // fields are trimmed.
            Installing.TestDataBase(ddlDbType.SelectedValue, txtDbIp.Text.Trim(), txtDbName.Text.Trim(), txtUid.Text.Trim(), txtPwd.Text, txtFilePathAndDbName.Text.Trim());
            Installing.StartInstall(ddlDbType.SelectedValue, txtDbIp.Text.Trim(), txtDbName.Text.Trim(), txtUid.Text.Trim(), txtPwd.Text, txtFilePathAndDbName.Text.Trim(), txtUserName.Text.Trim(), txtPassWord.Text.Trim(), Global.AllRights);
        }
    }
}
