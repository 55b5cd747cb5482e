/*
 * Maintains the storefront search keywords in MisaZo_QueryWords. It adds a keyword, counts rows
 * holding an exact keyword, suggests up to ten enabled keywords by prefix, and raises a keyword's
 * hit count.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;

namespace MisaZo.Data
{
    /// <summary>
    /// 前台商品搜索：搜索关键字
    /// </summary>
    public partial class Access
    {
        #region 搜索关键字
        public int AddQueryWords(QueryWords qw)
        {
            builder = new StringBuilder();
            // AddingTime is taken from DateTime.Now at the call, while QueryNum and Status come
            // from qw as given.
            builder.Append("insert into MisaZo_QueryWords([KeyWords],[QueryNum],[Status],[Adder],[AdderIp],[AddingTime])values(@KeyWords,@QueryNum,@Status,@Adder,@AdderIp,@AddingTime)");
            OleDbParameter[] para ={
                                     AccessHelper.MakeInParam("@KeyWords", OleDbType.VarChar, 100, qw.KeyWords),
                                     AccessHelper.MakeInParam("@QueryNum", OleDbType.Integer, 4, qw.QueryNum),
                                     AccessHelper.MakeInParam("@Status", OleDbType.Boolean, 2, qw.Status),
                                     AccessHelper.MakeInParam("@Adder", OleDbType.VarChar, 50, qw.Adder),
                                     AccessHelper.MakeInParam("@AdderIp", OleDbType.VarChar, 20, qw.AdderIp),
                                     AccessHelper.MakeInParam("@AddingTime", OleDbType.Date, 8, DateTime.Now)
                                 };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        public int CheckQueryWordsExists(string keyWords)
        {
            builder = new StringBuilder();
            builder.Append("select count(*) from MisaZo_QueryWords where [KeyWords]=@KeyWords");
            OleDbParameter[] para = { AccessHelper.MakeInParam("@KeyWords", OleDbType.VarChar, 100, keyWords) };
            // Returns the number of rows holding exactly that keyword rather than a yes/no flag,
            // so duplicate rows give a count above 1.
            return Util.ChangeStrToInt(AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para).ToString());
        }

        public DataSet GetQueryWords(string keyWords)
        {
            builder = new StringBuilder();
            // @KeyWords & '%' concatenates in Access SQL to give a prefix match: 'pho' finds
            // 'phone' but not 'iphone'. Only rows with Status true are offered, with the most
            // searched first.
            builder.Append("select top 10 [KeyWords] from MisaZo_QueryWords where [Status]=true and [KeyWords] like @KeyWords & '%' order by [QueryNum] desc");
            OleDbParameter[] para = { AccessHelper.MakeInParam("@KeyWords", OleDbType.VarChar, 100, keyWords) };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        public int HandleQueryNum(QueryWords qw)
        {
            builder = new StringBuilder();
            // The increment is applied inside the UPDATE to the stored value. A keyword with no
            // row changes nothing, and the result is then 0.
            builder.Append("update MisaZo_QueryWords set [QueryNum]=[QueryNum]+1 where [KeyWords]=@KeyWords");
            OleDbParameter[] para = { AccessHelper.MakeInParam("@KeyWords", OleDbType.VarChar, 100, qw.KeyWords) };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion
    }
}
