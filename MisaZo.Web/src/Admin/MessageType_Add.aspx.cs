/*
 * Admin form that, after a rights check, saves a new message type with its theme name and open
 * flag through Shop.AddMessageType and shows the result as an alert.
 */
using System;
using System.Web.UI.WebControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class MisaZo_MessageType_Add : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 168;
            base.Page_Load(sender, e);
        }
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            MessageType mt = new MessageType();
            mt.IsOpen = ckbIsOpen.Checked;
            mt.ThemeName = txtThemeName.Text.Trim();
            MsgBox.AddAlert(Shop.AddMessageType(mt));

        }
    }
}
