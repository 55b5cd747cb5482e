/*
 * Loads one out-of-stock request into the form and saves the staff reply for it. The request is
 * chosen by the autoid page parameter. BindData fills the boxes and the label from the first row
 * of the first table that Logic.Shop.GetItemShortage returns. btnAdd_Click reads autoid again from
 * the page parameters and sends only the reply text to ReplyItemShortage. The result of that call
 * goes to EditAlert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using MisaZo.Entity;
using MisaZo.Web.UI;
using MisaZo.Logic;
using MisaZo.Common;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// Admin page where staff read an out-of-stock request and write a reply; viewing needs rights
    /// value 149.
    /// </summary>
    public class MisaZo_ItemShortage_Edit : BackPageParent
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox txtMemberId;
        protected System.Web.UI.WebControls.TextBox txtProInNeedName;
        protected System.Web.UI.WebControls.TextBox txtNeedNum;
        protected System.Web.UI.WebControls.Label lblAddingTime;
        protected System.Web.UI.WebControls.TextBox txtRemarks;
        protected System.Web.UI.WebControls.TextBox txtReplyContent;
        protected System.Web.UI.WebControls.Button btnAdd;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Both settings are made before base.Page_Load is called, so the base page sees them
            // when it runs.
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 149;
            //继承体层初始化数据
            base.Page_Load(sender, e);
        }

        protected override void BindData()
        {
            int AutoId = GetPageParamsAndToInt("autoid");
            // GetPageParamsAndToInt returns -100 when the autoid parameter cannot be read.
            if (AutoId == PageParamReadErrorParams)
            {
                PageParamReadErrorTip();
            }
            else
            {

                // The dataset is disposed when the using block ends, after the fields have been
                // filled.
                using (DataSet ds = Logic.Shop.GetItemShortage(AutoId))
                {
                    if (CheckDataSet(ds))
                    {
                        // Only the first row of the first table is read, and only when
                        // CheckDataSet returns true.
                        DataRow row = ds.Tables[0].Rows[0];

                        // Each column is shown through ToString, so a DBNull value appears as an
                        // empty string.
                        lblAddingTime.Text = row["AddingTime"].ToString();
                        txtMemberId.Text = row["MemberId"].ToString();
                        txtNeedNum.Text = row["NeedNum"].ToString();
                        txtProInNeedName.Text = row["ProInNeedName"].ToString();
                        txtRemarks.Text = row["Remarks"].ToString();
                        txtReplyContent.Text = row["ReplyContent"].ToString();
                    }
                    else
                    {
                        NonDataTip();
                    }
                }
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            ItemShortage itemshortager = new ItemShortage();
            // The id comes from the page parameter on the postback, not from anything shown in the
            // form.
            itemshortager.AutoId = GetPageParamsAndToInt("autoid");
            // Only the reply text is sent, so edits made in the other boxes are not saved by this
            // handler.
            itemshortager.ReplyContent = txtReplyContent.Text;

            // A reply is saved only for a positive id, so a missing id, including -100, saves
            // nothing and gives no alert.
            if(itemshortager.AutoId > 0)
            {
                EditAlert(Logic.Shop.ReplyItemShortage(itemshortager),null);
            }
        }
    }
}
