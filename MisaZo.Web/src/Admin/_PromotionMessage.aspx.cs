/*
 * Admin list of promotion messages with a filter form, paging and deletion. DefaultDataSet fetches
 * an unfiltered page. SearchDataSet fetches a page filtered by title, content, adding time and
 * publish state. PageDataSet returns the matching count(*): filtered when ViewState["search"] is
 * set, unfiltered otherwise. Search and count build their filters from the same controls in the
 * same way, so the total agrees with the rows shown; a change to one filter must be made in both.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Web.Admin
{
    /// <summary>
    /// 类名：[PromotionMessage]管理页面
    /// </summary>
    public class _PromotionMessage : MisaZo.Web.UI.BackPageParent
    {
        protected HtmlForm form1;
        protected HtmlInputText txtTitle;
        protected HtmlInputText txtContent;
        protected HtmlInputText txtAddingTime;
        protected DropDownList DDlIsPublished;
        protected Button Button1;
        protected LinkButton lbDelAll;
        protected HtmlInputHidden hidSelectAll;
        protected GridView griPromotionMessage;
        protected LinkButton lbtnFirst;
        protected LinkButton lbtnPrev;
        protected LinkButton lbtnNext;
        protected LinkButton lbtnLast;
        protected TextBox txtGoPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 54;
            base.Page_Load(sender, e);
        }

        /// <summary>
        /// 获取所有数据
        /// </summary>
        protected override DataSet DefaultDataSet()
        {
            PromotionMessage PromotionMessage = new PromotionMessage();

            PromotionMessage.PageIndex = PageIndex();
            PromotionMessage.PageSize = PageSize();
            PromotionMessage.ColumnList = "[AutoId],[Title],[AddingTime],[AlteringTime],[IsPublished]";

            return MisaZo.Logic.Shop.GetPromotionMessage(PromotionMessage);
        }

        /// <summary>
        /// 查询结果
        /// </summary>
        protected override DataSet SearchDataSet()
        {
            PromotionMessage PromotionMessage = new PromotionMessage();

            // The drop-down's "null" value means any publish state, and IsPublished is then left
            // unset. Any other value is converted with Util.ChangeStrToBool.
            if (DDlIsPublished.SelectedValue.Trim() != "null")
            {
                PromotionMessage.IsPublished = Util.ChangeStrToBool(DDlIsPublished.SelectedValue.Trim());
            }

            PromotionMessage.Title = txtTitle.Value;
            PromotionMessage.Content = txtContent.Value;
            // The title and content texts are copied as typed, without trimming, while the date
            // text goes through ConvertToDateTime.
            PromotionMessage.AddingTime = ConvertToDateTime(txtAddingTime.Value);

            PromotionMessage.PageIndex = PageIndex();
            PromotionMessage.PageSize = PageSize();
            PromotionMessage.ColumnList = "[AutoId],[Title],[AddingTime],[AlteringTime],[IsPublished]";

            return MisaZo.Logic.Shop.SearchPromotionMessage(PromotionMessage);
        }

        /// <summary>
        /// 获取记录总量
        /// </summary>
        protected override DataSet PageDataSet()
        {
            PromotionMessage PromotionMessage = new PromotionMessage();

            // ViewState["search"] chooses the counting path. With it, the count repeats
            // SearchDataSet's filters through SearchPromotionMessage. Without it, the count goes
            // through GetPromotionMessage with no filter fields set.
            if (ViewState["search"] != null)
            {
                if (DDlIsPublished.SelectedValue.Trim() != "null")
                {
                    PromotionMessage.IsPublished = Util.ChangeStrToBool(DDlIsPublished.SelectedValue.Trim());
                }

                PromotionMessage.Title = txtTitle.Value;
                PromotionMessage.Content = txtContent.Value;
                PromotionMessage.AddingTime = ConvertToDateTime(txtAddingTime.Value);

                // count(*) replaces the column list and no page index or size is set, so the query
                // asks for the count rather than message columns.
                PromotionMessage.ColumnList = "count(*)";
                return MisaZo.Logic.Shop.SearchPromotionMessage(PromotionMessage);
            }

            else
            {
                PromotionMessage.ColumnList = "count(*)";
                return MisaZo.Logic.Shop.GetPromotionMessage(PromotionMessage);
            }
        }

        /// <summary>
        /// 绑定数据
        /// 满足条件绑定 页面数据
        /// </summary>
        protected override void BindData()
        {
					// The grid binds whatever GetDataSet returns, with no empty check before
					// DataBind.
					griPromotionMessage.DataSource = GetDataSet();
					griPromotionMessage.DataBind();
        }
        /// <summary>
        /// 进行按钮权限验证
        /// </summary>
        protected override void CheckToShowOrHide()
        {

        }

        /// <summary>
        /// 删除一条记录
        /// 重写此方法
        /// </summary>
        protected override int DeleteRecord(string paramStr)
        {
            PromotionMessage PromotionMessage = new PromotionMessage();

            // paramStr is converted to the AutoId that DelPromotionMessage deletes by.
            PromotionMessage.AutoId = Util.ChangeStrToInt(paramStr);

            return MisaZo.Logic.Shop.DelPromotionMessage(PromotionMessage);
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // Passes the selected keys in the hidden field, with this page's batch value, to
            // DeleteInBatch.
            DeleteInBatch(57, hidSelectAll.Value.ToString());
        }

    }
}
