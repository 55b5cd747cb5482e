/*
 * Storefront handling of search keywords: recording a new keyword, counting the rows that hold a
 * keyword, suggesting up to ten enabled keywords by prefix, and raising a keyword's search count.
 * The count, suggestion and update queries all key on [KeyWords] through a bound parameter. The
 * insert stamps AddingTime from the server clock instead of taking it from the entity.
 */
using System;
using System.Data;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using MySql.Data.MySqlClient;

namespace MisaZo.Data
{
    /// <summary>
    /// 前台商品搜索：搜索关键字
    /// </summary>
    public partial class MySql
    {
        #region 搜索关键字
        public int AddQueryWords(QueryWords qw)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_QueryWords([KeyWords],[QueryNum],[Status],[Adder],[AdderIp],[AddingTime])values(?KeyWords,?QueryNum,?Status,?Adder,?AdderIp,?AddingTime)");
            MySqlParameter[] para ={
                                      MySqlHelper.MakeInParam("?KeyWords", MySqlDbType.VarChar, 100, qw.KeyWords),
                                      MySqlHelper.MakeInParam("?QueryNum", MySqlDbType.Int32, 4, qw.QueryNum),
                                      MySqlHelper.MakeInParam("?Status", MySqlDbType.Bit, 2, qw.Status),
                                      MySqlHelper.MakeInParam("?Adder", MySqlDbType.VarChar, 50, qw.Adder),
                                      MySqlHelper.MakeInParam("?AdderIp", MySqlDbType.VarChar, 20, qw.AdderIp),
                                      MySqlHelper.MakeInParam("?AddingTime", MySqlDbType.Date, 8, DateTime.Now)
                                  };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        public int CheckQueryWordsExists(string keyWords)
        {
            builder = new StringBuilder();
            builder.Append("select count(*) from MisaZo_QueryWords where [KeyWords]=?KeyWords");
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?KeyWords", MySqlDbType.VarChar, 100, keyWords) };
            // Returns the number of rows with exactly this keyword, so 0 means absent and a value
            // above 1 means the keyword is stored more than once.
            return Util.ChangeStrToInt(MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para).ToString());
        }

        public DataSet GetQueryWords(string keyWords)
        {
            builder = new StringBuilder();
            // This is a prefix match: 'ph' matches 'phone' and 'photo' but not 'graph'. Only rows
            // with [Status]=1 appear, most searched first, and at most 10 are returned.
            builder.Append("select [KeyWords] from MisaZo_QueryWords where [Status]=1 and [KeyWords] like concat(?KeyWords,'%') order by [QueryNum] desc limit 10");
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?KeyWords", MySqlDbType.VarChar, 100, keyWords) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        public int HandleQueryNum(QueryWords qw)
        {
            builder = new StringBuilder();
            // The database raises the stored value by one and does not use qw.QueryNum. Every row
            // holding that keyword is incremented, and a keyword that was never added updates
            // nothing.
            builder.Append("update MisaZo_QueryWords set [QueryNum]=[QueryNum]+1 where [KeyWords]=?KeyWords");
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?KeyWords", MySqlDbType.VarChar, 100, qw.KeyWords) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion
    }
}
