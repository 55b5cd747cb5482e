/*
 * Admin page that registers a template. It checks that the typed path exists as a folder under the
 * application root, then saves the name, path and in-use flag. A duplicate name is reported
 * separately from other results.
 */
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.UI;
using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// MisaZo_Template_Add 的摘要说明
    /// </summary>
    public class MisaZo_Template_Add : BackPageParent
    {
        protected HtmlForm form1;
        protected TextBox txtTempName;
        protected TextBox txtTempPath;
        protected RadioButtonList rblInUse;
        protected Button btnAdd;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            //检查权限
            IsNeedCheckRights = true;
            // Rights value 208 is set before the base Page_Load, which performs the check.
            BrowerRightsIntValue = 208;
            base.Page_Load(sender, e);
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            string dirtmp = string.Empty;

            // The typed path is taken relative to the physical application root with forward
            // slashes turned into backslashes, so "Templates/Blue" maps to the root followed by
            // "Templates\Blue".
            dirtmp = Request.PhysicalApplicationPath + txtTempPath.Text.Replace("/", "\\");

            if (!Directory.Exists(dirtmp))
            {
                Alert(-1, "指定的路径不存在！请检查后重试");
                return;
            }

            Templates entity = new Templates();
            entity.Author = string.Empty;
            entity.ForFree = true;
            entity.InUse = ChangeStrToBool(rblInUse.SelectedValue.ToString());
            // The stored path keeps the text as typed, forward slashes included.
            entity.Path = txtTempPath.Text;
            entity.TempName = txtTempName.Text;

            int result = MisaZo.Logic.Shop.AddTemplate(entity);

            // A result of -10 means the name is already used; any other result is passed to
            // AddAlert.
            if (result == -10)
            {
                Alert(0, "模板名重复！请选用其它名称！");
                return;
            }
            else
            {
                string currentTemplate = Config.Global.GetCachedData("CurrentTemplate", string.Empty, true);
                AddAlert(result, null);
            }
        }
    }
}
