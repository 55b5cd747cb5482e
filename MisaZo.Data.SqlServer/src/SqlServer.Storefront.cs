/*
 * Storefront side of search keywords: recording a new keyword, checking whether one exists,
 * suggesting up to ten stored keywords for a typed prefix, and raising a keyword's query count.
 * The existence check and the counter go by exact [KeyWords] text, while suggestions match the
 * start of the text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;

namespace MisaZo.Data
{
    /// <summary>
    /// 前台商品搜索：搜索关键字
    /// </summary>
    public partial class SqlServer
    {
        #region 搜索关键字
        /// <summary>
        /// AddingTime is set from DateTime.Now, not taken from qw.
        /// </summary>
        public int AddQueryWords(QueryWords qw)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_QueryWords([KeyWords],[QueryNum],[Status],[Adder],[AdderIp],[AddingTime])values(@KeyWords,@QueryNum,@Status,@Adder,@AdderIp,@AddingTime)");
            SqlParameter[] para ={
                                     SqlHelper.MakeInParam("@KeyWords", SqlDbType.NVarChar, 100, qw.KeyWords),
                                     SqlHelper.MakeInParam("@QueryNum", SqlDbType.Int, 4, qw.QueryNum),
                                     SqlHelper.MakeInParam("@Status", SqlDbType.Bit, 2, qw.Status),
                                     SqlHelper.MakeInParam("@Adder", SqlDbType.NVarChar, 50, qw.Adder),
                                     SqlHelper.MakeInParam("@AdderIp", SqlDbType.NVarChar, 20, qw.AdderIp),
                                     SqlHelper.MakeInParam("@AddingTime", SqlDbType.DateTime, 8, DateTime.Now)
                                 };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// Returns the number of rows holding exactly this keyword, 0 when there are none; a value
        /// above 1 means the keyword is stored more than once.
        /// </summary>
        public int CheckQueryWordsExists(string keyWords)
        {
            builder = new StringBuilder();
            builder.Append("select count(*) from MisaZo_QueryWords where [KeyWords]=@KeyWords");
            SqlParameter[] para = { SqlHelper.MakeInParam("@KeyWords", SqlDbType.NVarChar, 100, keyWords) };
            return Util.ChangeStrToInt(SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para).ToString());
        }

        /// <summary>
        /// Prefix match: the % is appended after the parameter in the SQL, so "ph" suggests "phone"
        /// but not "iphone". Only rows with [Status] 1 are offered, ten at most, highest QueryNum
        /// first.
        /// </summary>
        public DataSet GetQueryWords(string keyWords)
        {
            builder = new StringBuilder();
            builder.Append("select top 10 [KeyWords] from MisaZo_QueryWords where [Status]=1 and [KeyWords] like @KeyWords+'%' order by [QueryNum] desc");
            SqlParameter[] para = { SqlHelper.MakeInParam("@KeyWords", SqlDbType.NVarChar, 100, keyWords) };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// The increment happens inside the UPDATE statement, so no separate read is needed; every
        /// row with that exact keyword is raised by one, and 0 is returned when none exists.
        /// </summary>
        public int HandleQueryNum(QueryWords qw)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_QueryWords set [QueryNum]=[QueryNum]+1 where [KeyWords]=@KeyWords");
            SqlParameter[] para = { SqlHelper.MakeInParam("@KeyWords", SqlDbType.NVarChar, 100, qw.KeyWords) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion
    }
}
