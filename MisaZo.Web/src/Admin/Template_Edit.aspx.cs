/*
 * Admin page that edits a template record. BindData fills the name, path and in-use choice from
 * Logic.Shop.GetTemplate, or shows the no-data tip and disables the edit button when no record is
 * found. btnEdit_Click first requires the entered path to be an existing directory under the
 * application root, then saves through Logic.Shop.EditTemplate.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using MisaZo.Logic;
using MisaZo.Entity;
using MisaZo.Common;
using MisaZo.Web.UI;
using MisaZo.Config;

namespace MisaZo.Web.Admin
{
    public partial class MisaZo_Template_Edit : BackPageParent
    {
        /// <summary>
        /// 页初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            // Rights value 209 is set before base.Page_Load runs.
            BrowerRightsIntValue = 209;

            base.Page_Load(sender, e);
        }

        protected override void BindData()
        {
            int autoId = GetPageParamsAndToInt("autoid");
            Templates model = Logic.Shop.GetTemplate(autoId);

            if (model != null)
            {
                txtTempName.Text = model.TempName;
                txtTempPath.Text = model.Path;
                SetSelectedItem(rblInUse, model.InUse.ToString());
            }
            else
            {
                NonDataTip();

                btnEdit.Enabled = false;
            }
        }

        /// <summary>
        /// 修改模板信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            string str = string.Empty;
            // The relative path is appended to the physical application root with '/' turned into
            // '\', so Templates/Blue becomes <root>Templates\Blue.
            str = Request.PhysicalApplicationPath + txtTempPath.Text.Replace("/", "\\");
            if (!System.IO.Directory.Exists(str))
            {
                Alert(-1, "指定的路径不存在！请检查后重试");
            }
            else
            {
                int autoId = GetPageParamsAndToInt("autoid");
                Templates model = new Templates();
                model.InUse = ChangeStrToBool(rblInUse.SelectedValue.ToString());
                // Author is always saved empty and ForFree as true; only the name, path and in-use
                // choice come from the form.
                model.Author = string.Empty;
                model.AutoId = autoId;
                model.ForFree = true;
                model.Path = txtTempPath.Text;
                model.TempName = txtTempName.Text;

                int result = Logic.Shop.EditTemplate(model);
                // A result of -10 from EditTemplate means the name is already taken. Any other
                // result goes to EditAlert after Global.GetCachedData is called for
                // CurrentTemplate with its last argument set to true.
                if (result == -10)
                {
                    Alert(0, "模板名称重复！");
                }
                else
                {
                    Global.GetCachedData("CurrentTemplate", string.Empty, true);

                    EditAlert(result, null);
                }
            }
        }
    }
}
