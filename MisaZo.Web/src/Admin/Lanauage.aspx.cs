/*
 * Lists language entries in a paged grid and deletes selected ones. BindData queries
 * Shop.GetLanguage directly with all columns and the base page index and size, instead of going
 * through base.GetDataSet. PageDataSet asks the same call for count(*), and batch deletions go
 * through base.DeleteInBatch with 143.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Common;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class _Lanauage :BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e) 
        {
            base.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 140;
            base.Page_Load(sender, e);

        }

        #region 绑定数据
        /// <summary>
        /// 将模型设置为自定义搜索模型
        /// 再调用基类绑定方法
        /// </summary>
        protected override void BindData()
        {
            LanguageNews entity = new LanguageNews();
            entity.ColumnList = "*";
            //使用bindInfo结构分页
            entity.PageIndex = base.PageIndex();
            entity.PageSize = base.PageSize();
            // Bound straight from Shop.GetLanguage, so no DefaultDataSet or SearchDataSet override
            // takes part here.
            this.griLanguage.DataSource = Shop.GetLanguage(entity);
            this.griLanguage.DataBind();
        }
        #endregion

        #region 给GridView控件指定分页数据源
        protected override DataSet PageDataSet()
        {
            //得到分页数据集;
            LanguageNews entity = new LanguageNews();
            entity.ColumnList = "count(*)";     //列名称
            return Shop.GetLanguage(entity);

        }
        #endregion

        //---删除单条记录---
        #region 删除单条记录
        protected override int DeleteRecord(string paramStr)
        {
            LanguageNews entity = new LanguageNews();
            // The string id is converted with Util.ChangeStrToInt, and the delete call's int
            // result is returned.
            entity.AutoId = Util.ChangeStrToInt(paramStr);
            return Shop.DelLanguage(entity);

        }
        #endregion

        //---删除系列记录---
        #region 删除系列记录
        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // The hidden field text is passed unchanged as the id list.
            base.DeleteInBatch(143, this.hidSelectAll.Value.ToString());
        }
        #endregion

        protected override void CheckToShowOrHide()
        {

        }
    }
}
