/*
 * Admin page that creates an article category from a name box and an "open" checkbox, then turns
 * the result code from Shop.AddArticleType into an alert for the operator.
 */
using System;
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
namespace MisaZo.Web.Admin
{
    public class MisaZo_ArticleType_Add : BackPageParent
    {
        protected HtmlForm form1;
        protected TextBox txtCatName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected CheckBox ckbIsOpen;
        protected Button btnAdd;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both rights settings are assigned before base.Page_Load runs, so the base class sees
            // them on this request; 184 is the rights value this page passes.
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 184;
            base.Page_Load(sender, e);
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {


            ArticleType articleTypeModel = new ArticleType();
            articleTypeModel.IsOpen = this.ckbIsOpen.Checked;
            articleTypeModel.TypeName = this.txtCatName.Text.Trim();
            // The returned code picks the message: a positive value means saved, -1 a write
            // failure (写入失败), -2 a duplicate category name; any other value, such as 0, shows no
            // alert at all.
            int id = Shop.AddArticleType(articleTypeModel);
            if (id > 0)
            {
                Alert(0, "添加成功！");
            }
            else {
                if (id == -1) {
                    Alert(-1, "写入失败！");
              
                }
                else {
                    if (id == -2)
                    {
                        Alert(-1, "类别名称重复！");
                    }
                }                
            }
        }
    }
}
