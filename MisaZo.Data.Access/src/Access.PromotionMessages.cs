/*
 * Manages promotion notices in MisaZo_PromotionMessage: adding, editing, deleting, paging,
 * searching and counting rows through AccessHelper. The IsPublished flag links
 * ResetPromotionMessage to GetAvailablePromotionMessage. A reset clears the flag on every row
 * except one, and the available query then returns only rows still flagged. AddingTime is set on
 * insert and AlteringTime on each edit, both from the current clock. Each method rebuilds the
 * shared builder field, and SearchPromotionMessage also uses the sqlBuilder field.
 */
using System;
using System.Text;
using MisaZo.Entity;
using System.Data.OleDb;
using System.Data;

namespace MisaZo.Data
{
    public partial class Access
    {
        /// <summary>
        /// 添加促销信息
        /// </summary>
        /// <param name="pm">促销信息实体类</param>
        /// <returns>int</returns>
        public int AddPromotionMessage(PromotionMessage pm)
        {
            builder = new StringBuilder();
            // Seven columns are written, with AddingTime stamped from the clock; AlteringTime is
            // not part of the insert.
            builder.Append("insert into MisaZo_PromotionMessage([Title],[Content],[AddingTime],[IsPublished],[Remarks],[SortingValue],[Languages])values(");
            builder.Append("@Title,@Content,@AddingTime,@IsPublished,@Remarks,@SortingValue,@Languages)");
            // Parameters follow the VALUES order exactly, because OleDb matches them by position.
            OleDbParameter[] prams = {
                                        AccessHelper.MakeInParam("@Title",OleDbType.VarChar,100,pm.Title),
                                        AccessHelper.MakeInParam("@Content",OleDbType.VarChar,4000,pm.Content),
                                        AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,4,DateTime.Now),
                                        AccessHelper.MakeInParam("@IsPublished",OleDbType.Boolean,2,pm.IsPublished),
                                        AccessHelper.MakeInParam("@Remarks",OleDbType.VarChar,200,pm.Remarks),
                                        AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,pm.SortingValue),
                                        AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,pm.Languages)
																		   };
            // Returns the number of inserted rows.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 编辑促销信息
        /// </summary>
        /// <param name="pm">促销信息实体类</param>
        /// <returns>int</returns>
        public int EditPromotionMessage(PromotionMessage pm)
        {
            builder = new StringBuilder();
            // An edit leaves Languages and AddingTime unchanged and records the edit moment in
            // AlteringTime; the row is chosen by pm.AutoId.
            builder.Append("update MisaZo_PromotionMessage set [Title]=@Title,[Content]=@Content,[AlteringTime]=@AlteringTime,[IsPublished]=@IsPublished,[Remarks]=@Remarks,");
            builder.Append("[SortingValue]=@SortingValue where [AutoId]=@AutoId");
            // @AutoId comes last because the WHERE placeholder follows every SET placeholder.
            OleDbParameter[] prams = {
                                        AccessHelper.MakeInParam("@Title",OleDbType.VarChar,100,pm.Title),
                                        AccessHelper.MakeInParam("@Content",OleDbType.VarChar,4000,pm.Content),
                                        AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,4,DateTime.Now),
                                        AccessHelper.MakeInParam("@IsPublished",OleDbType.Boolean,2,pm.IsPublished),
                                        AccessHelper.MakeInParam("@Remarks",OleDbType.VarChar,200,pm.Remarks),
                                        AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,pm.SortingValue),
                                        AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,pm.AutoId)
																		   };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 删除促销信息
        /// </summary>
        /// <param name="pm">促销信息实体类</param>
        /// <returns>int</returns>
        public int DelPromotionMessage(PromotionMessage pm)
        {
            builder = new StringBuilder();
            // Deletes by AutoId alone and returns 0 if no row had that id.
            builder.Append("delete from MisaZo_PromotionMessage where [AutoId]=@AutoId");
            OleDbParameter[] prams ={
                                       AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,pm.AutoId)
                                   };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 根据ID获得促销信息
        /// </summary>
        /// <param name="AutoId">自动编号</param>
        /// <returns>DataSet</returns>
        public DataSet GetPromotionMessage(int AutoId)
        {
            builder = new StringBuilder();
            // Fetches one promotion by its key; the DataSet table is empty when no row has that
            // AutoId.
            builder.Append("select * from MisaZo_PromotionMessage where [AutoId]=@AutoId");
            OleDbParameter[] prams ={
                                       AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
                                   };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), prams);
        }

        /// <summary>
        /// 获得促销信息
        /// </summary>
        /// <param name="pm">促销信息实体类</param>
        /// <returns>DataSet</returns>
        public DataSet GetPromotionMessage(PromotionMessage pm)
        {
            builder = new StringBuilder();
            // Reads an unfiltered page of promotions using the entity's column list and paging
            // values, with [AutoId] as SqlBuilder's last argument.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_PromotionMessage", pm.ColumnList, null, pm.PageSize, pm.PageIndex, "[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 搜索促销信息
        /// </summary>
        /// <param name="pm">促销信息实体类</param>
        /// <returns>DataSet</returns>
        public DataSet SearchPromotionMessage(PromotionMessage pm)
        {
            builder = new StringBuilder();
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
            // The Title and Content filters are skipped only when null. Each non-null value is
            // matched anywhere in the column through % wildcards on both sides.
            if (pm.Title != null)
            {
                builder.Append(" and [Title] like '%'+@Title+'%'");
                arrayList.Add(AccessHelper.MakeInParam("@Title", OleDbType.VarChar, 50, pm.Title));
            }
            if (pm.Content != null)
            {
                builder.Append(" and [Content] like '%'+@Content+'%'");
                arrayList.Add(AccessHelper.MakeInParam("@Content", OleDbType.VarChar, 50, pm.Content));
            }
            // A set AddingTime selects one day. The value is bound twice because positional
            // parameters cannot be reused: once as the lower bound and once inside dateadd for the
            // upper bound. For a value at midnight, rows from that midnight up to but not
            // including the next midnight match. A value with a time of day starts at that time
            // and ends 24 hours later.
            if (!pm.AddingTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [AddingTime] >=@AddingTime and [AddingTime]<dateadd(\"d\",1,@AddingTimeEnd)");
                arrayList.Add(AccessHelper.MakeInParam("@AddingTime", OleDbType.Date, 8, pm.AddingTime));
                arrayList.Add(AccessHelper.MakeInParam("@AddingTimeEnd", OleDbType.Date, 8, pm.AddingTime));
            }
            // A null IsPublished leaves the flag unfiltered.
            if (pm.IsPublished != null)
            {
                builder.Append(" and [IsPublished]=@IsPublished");
                arrayList.Add(AccessHelper.MakeInParam("@IsPublished", OleDbType.Boolean, 2, pm.IsPublished));
            }
            // The array keeps the order in which the fragments were appended, which is the order
            // their placeholders appear in the condition string.
            OleDbParameter[] prams = (OleDbParameter[])arrayList.ToArray(typeof(OleDbParameter));
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_PromotionMessage", pm.ColumnList, builder.ToString(), pm.PageSize, pm.PageIndex, "[AutoId]"));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), prams);
        }

        /// <summary>
        /// 获得信息数量
        /// </summary>
        /// <returns>int</returns>
        public int GetPromotionMessageRowCount()
        {
            builder = new StringBuilder();
            // Counts all promotion rows, regardless of language or published state.
            builder.Append("Select count([autoid]) from MisaZo_PromotionMessage");
            object count = AccessHelper.RunSqlGetFirstCellValue(builder.ToString());
            // A null from RunSqlGetFirstCellValue is reported as 0; otherwise the boxed value is
            // unboxed directly as int.
            if (count != null)
            {
                return (int)count;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 复位首选促销信息
        /// </summary>
        /// <param name="pm">促销信息实体类</param>
        /// <returns>int</returns>
        public int ResetPromotionMessage(PromotionMessage pm)
        {
            builder = new StringBuilder();
            // Clears IsPublished on every row except pm.AutoId and returns how many rows changed.
            // The kept row is not set to published here, so it stays as it was.
            builder.Append("Update MisaZo_PromotionMessage set [IsPublished]=0 where [AutoId]<>@AutoId");
            OleDbParameter[] prams = {
                                         AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,pm.AutoId)
                                     };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 获得促销信息
        /// </summary>
        /// <param name="pm">促销信息实体类</param>
        /// <returns>DataSet</returns>
        public DataSet GetAvailablePromotionMessage(PromotionMessage pm)
        {
            builder = new StringBuilder();
            // The condition uses -1 because Access stores a true Yes/No value as -1, so only
            // published promotions are paged.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_PromotionMessage", pm.ColumnList, "and [IsPublished]=-1", pm.PageSize, pm.PageIndex, "[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
    }
}
