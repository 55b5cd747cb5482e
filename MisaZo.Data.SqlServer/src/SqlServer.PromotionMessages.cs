/*
 * Manages promotion messages in MisaZo_PromotionMessage. It inserts, updates and deletes by
 * AutoId, reads one row or a page, searches with filters, counts rows, unpublishes in bulk, and
 * pages the published rows. Writes return affected row counts from SqlHelper; reads return
 * DataSets, and paged reads go through SqlHelper.SqlBuilder sorted by [AutoId]. Times written here
 * come from the web server's DateTime.Now, not from the caller. ResetPromotionMessage changes
 * every row but one, so it acts on the table as a whole rather than on pm alone.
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
using System.Data.SqlClient;

namespace MisaZo.Data
{
    /// <summary>
    /// SqlServer数据提供类：促销信息
    /// </summary>
    public partial class SqlServer : IDataProvider
    {
        #region 添加
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="pm"></param>
        /// <returns></returns>
        public int AddPromotionMessage(PromotionMessage pm)
        {
            // AddingTime is set from DateTime.Now; AlteringTime is left out and is written only by
            // the edit method.
            builder = new System.Text.StringBuilder();
            builder.Append("insert into MisaZo_PromotionMessage");
            builder.Append("([Title],[Content],[AddingTime],[IsPublished],[Remarks],[SortingValue],[Languages])");
            builder.Append("values(@Title,@Content,@AddingTime,@IsPublished,@Remarks,@SortingValue,@Languages)");
            SqlParameter[] parameters = {
                SqlHelper.MakeInParam("@Title",SqlDbType.NVarChar,100,pm.Title),
                SqlHelper.MakeInParam("@Content",SqlDbType.NVarChar,4000,pm.Content),
                SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,4,System.DateTime.Now),
                SqlHelper.MakeInParam("@IsPublished",SqlDbType.Bit,2,pm.IsPublished),                
                SqlHelper.MakeInParam("@Remarks",SqlDbType.NVarChar,200,pm.Remarks),
                SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,pm.SortingValue),
                SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,pm.Languages) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }
        #endregion
        #region 编辑
        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="pm"></param>
        /// <returns></returns>
        public int EditPromotionMessage(PromotionMessage pm)
        {
            // Languages and AddingTime are not updated, so a message keeps the language it was
            // added under.
            builder = new System.Text.StringBuilder();
            builder.Append("update MisaZo_PromotionMessage set ");
            builder.Append("[Title]=@Title,[Content]=@Content,[AlteringTime]=@AlteringTime,[IsPublished]=@IsPublished,");
            builder.Append("[Remarks]=@Remarks,[SortingValue]=@SortingValue where [AutoId]=@AutoId");
            SqlParameter[] parameters = {
                SqlHelper.MakeInParam("@Title",SqlDbType.NVarChar,100,pm.Title),
                SqlHelper.MakeInParam("@Content",SqlDbType.NVarChar,4000,pm.Content),
                SqlHelper.MakeInParam("@AlteringTime",SqlDbType.SmallDateTime,4,System.DateTime.Now),
                SqlHelper.MakeInParam("@IsPublished",SqlDbType.Bit,2,pm.IsPublished),                
                SqlHelper.MakeInParam("@Remarks",SqlDbType.NVarChar,200,pm.Remarks),
                SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,pm.SortingValue),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,pm.AutoId) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }
        #endregion
        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="pm"></param>
        /// <returns></returns>
        public int DelPromotionMessage(PromotionMessage pm)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("delete from MisaZo_PromotionMessage where [AutoId]=@AutoId");
            SqlParameter[] parameters = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, pm.AutoId) };
            // Returns 0 when no row has pm.AutoId.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }
        #endregion
        #region 获取一条促销信息
        /// <summary>
        /// 获取一条促销信息
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public System.Data.DataSet GetPromotionMessage(int AutoId)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("select * from MisaZo_PromotionMessage where [AutoId]=@AutoId");
            SqlParameter[] parameters = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId) };
            // Returns at most one row, keyed by AutoId.
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }
        #endregion
        #region 获取促销信息列表
        /// <summary>
        /// 获取促销信息列表
        /// </summary>
        /// <param name="pm"></param>
        /// <returns></returns>
        public System.Data.DataSet GetPromotionMessage(PromotionMessage pm)
        {
            builder = new System.Text.StringBuilder();
            // Lists the whole table whatever the language or publish state; pm supplies only the
            // paging and columns.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_PromotionMessage", pm.ColumnList, null, pm.PageSize, pm.PageIndex, "[AutoId]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        #endregion
        #region 搜索促销信息
        /// <summary>
        /// 搜索促销信息
        /// </summary>
        /// <param name="pm"></param>
        /// <returns></returns>
        public System.Data.DataSet SearchPromotionMessage(PromotionMessage pm)
        {
            // Follows the same pattern as the comment search: builder collects " and "-prefixed
            // conditions while list collects their parameters in step.
            builder = new System.Text.StringBuilder();
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            // Filters are skipped on null, not on an empty string, so an empty Title still adds
            // the filter, and '%'+''+'%' then matches every non-null title.
            if (pm.Title != null)
            {
                builder.Append(" and [Title] like '%'+@Title+'%'" );
                list.Add(SqlHelper.MakeInParam("@Title", SqlDbType.NVarChar, 50,pm.Title));
            }
            if (pm.Content != null)
            {
                builder.Append(" and [Content] like '%'+@Content+'%'");
                list.Add(SqlHelper.MakeInParam("@Content", SqlDbType.NVarChar, 50,pm.Content));               
            }
            if (!pm.AddingTime.Equals(System.DateTime.MinValue))
            {
                // A one-day window from the given value; a midnight value selects that whole
                // calendar day.
                builder.Append(" and [AddingTime] >=@AddingTime and [AddingTime]<dateadd(day,1,@AddingTime)" );
                list.Add(SqlHelper.MakeInParam("@AddingTime", SqlDbType.SmallDateTime, 8,pm.AddingTime));                
            }
            // The filter is added only when IsPublished is not null, so null means either state.
            if (pm.IsPublished != null)
            {
                builder.Append(" and [IsPublished]=@IsPublished");
                list.Add(SqlHelper.MakeInParam("@IsPublished", SqlDbType.Bit, 2, pm.IsPublished));                
            }            
            SqlParameter[] parameters = (SqlParameter[])list.ToArray(typeof(SqlParameter));
            sqlBuilder = new System.Text.StringBuilder();            
            // With no filter set, the empty fragment "" is passed, giving the same rows as the
            // plain list.
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_PromotionMessage", pm.ColumnList, builder.ToString(), pm.PageSize, pm.PageIndex, "[AutoId]"));            
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parameters);
        }
        #endregion
        #region 获取促销信息记录数
        /// <summary>
        /// 获取促销信息记录数
        /// </summary>
        /// <returns></returns>
        public int GetPromotionMessageRowCount()
        {
            builder = new System.Text.StringBuilder();
            builder.Append("Select count([autoid]) from MisaZo_PromotionMessage");
            // A count with no grouping returns a single cell; the null check covers SqlHelper
            // returning nothing, in which case the count is 0.
            object o = SqlHelper.RunSqlGetFirstCellValue(builder.ToString());
            return o == null ? 0 : (int)o;
        }
        #endregion
        #region 操作其它促销信息
        /// <summary>
        /// 操作其它促销信息
        /// </summary>
        /// <param name="pm"></param>
        /// <returns></returns>
        public int ResetPromotionMessage(PromotionMessage pm)
        {
            builder = new System.Text.StringBuilder();
            // Sets IsPublished to 0 on every row except pm.AutoId and leaves that row's flag
            // untouched, so this call does not publish it. The return value counts every row
            // matched, including rows that were already 0.
            builder.Append("Update MisaZo_PromotionMessage set [IsPublished]=0 where [AutoId]<>@AutoId");
            SqlParameter[] parameters = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, pm.AutoId) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }
        #endregion

        #region 取有效的促销信息记录集
        /// <summary>
        /// 取有效的促销信息记录集
        /// </summary>
        /// <param name="pm"></param>
        /// <returns></returns>
        public System.Data.DataSet GetAvailablePromotionMessage(PromotionMessage pm)
        {
            builder = new System.Text.StringBuilder();
            // The condition text starts with "and" like the search fragments, so SqlBuilder
            // receives it the same way; only published rows are paged, ordered by [AutoId].
            builder.Append(SqlHelper.SqlBuilder("MisaZo_PromotionMessage", pm.ColumnList, "and [IsPublished]=1", pm.PageSize,pm.PageIndex,"[AutoId]" ));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        #endregion
    }
}
