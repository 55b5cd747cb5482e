/*
 * Edits the registration agreement for the operator's current language. Saving first writes the
 * editor content as a standalone preview page to ../Preview.html. It then stores the text through
 * Shop.EditRegistrationAgreement and calls Global.GetCachedData for "Config" with true as its
 * third argument. BindData fills the editor from the cached Config object.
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
using MisaZo.Plugin;
using System.IO;
using MisaZo.Web.UI;
using FredCK.FCKeditorV2;
using system=System;
using MisaZo.Common;
using MisaZo.Config;
using System.Text;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 注册协议页
    /// </summary>
    public partial class MisaZo_RegAgreement : MisaZo.Web.UI.BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 127;

            base.Page_Load(sender, e);
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            string content = this.txtRegText.Value;

            // The editor HTML is placed between a head linking Images/Base.css and a centred
            // footer link that closes the window.
            string sValue = "<html><head><title>注册协议</title><link href=\"Images/Base.css\" rel=\"stylesheet\" type=\"text/css\" /></head><body><div>";
            sValue = sValue + content + "</div><div style=\"text-align:center;\"><a style=\"font-size:12px;\" href=\"javascript:window.close();\">关闭</a></div></body></html>";           
            
            // FileMode.Create replaces any earlier preview, and the text is written in gb2312. The
            // file is written before the database call, so it exists even if that call fails.
            FileStream fs = new FileStream(Server.MapPath("../Preview.html"), FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("gb2312"));
            sw.WriteLine(sValue);
            sw.Close();
            fs.Close();
            
            MsgBox.Alert(Shop.EditRegistrationAgreement(content, this.ReadOperatorCurrLanguage()), "设置成功");
            Global.GetCachedData("Config", this.ReadOperatorCurrLanguage(), true);
        }

        #region 重写绑定数据方法
        /// <summary>
        /// 重写绑定数据方法
        /// </summary>
        protected override void BindData()
        {
            MisaZo.Entity.Config config = new MisaZo.Entity.Config();
            object cacheData = Global.GetCachedData("Config", "");
            // Without a cached Config object, the editor stays empty.
            if (cacheData != null)
            {
                config = (MisaZo.Entity.Config)cacheData;
                txtRegText.Value = config.RegistrationAgreement.ToString();                
            }
        }
        #endregion        
    }
}
