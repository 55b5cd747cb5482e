/*
 * Reads MisaZo_VoteItem rows by language, by AutoId or all at once, and raises one item's vote
 * count, as part of the partial MySql data class. Each query rebuilds the shared builder field and
 * runs through MySqlHelper.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using MisaZo.Entity;
using System.Text;
using MisaZo.Common;

namespace MisaZo.Data
{
    /// <summary>
    /// 投票项目DB操作接口实现类(DBMysql实现)
    /// </summary>
    public partial class MySql
    {
        #region 查询
        /// <summary>
        /// 获得投票项目列表
        /// </summary>
        /// <param name="Languages">语言语种</param>
        /// <returns>DataSet结果集</returns>
        public DataSet GetVoteItem(string Languages)
        {
            builder = new StringBuilder();
            // Unlike the unfiltered list, there is no ORDER BY here, so row order is left to the
            // database.
            builder.Append("select * from MisaZo_VoteItem where [Languages]=?Languages");
            MySqlParameter[] parameters = new MySqlParameter[] { 
                 MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,Languages)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }
        /// <summary>
        /// 获得投票项目
        /// </summary>
        /// <param name="AutoId">投票项目编号</param>
        /// <returns>DataSet结果集</returns>
        public DataSet GetVoteItem(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_VoteItem where [AutoId]=?AutoId");
            MySqlParameter[] parameters = new MySqlParameter[] { 
                 MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }
        /// <summary>
        /// 设置投票项目数值
        /// </summary>
        /// <param name="AutoId">投票项目标识</param>
        public int SetVoteItemValue(int AutoId)
        {
            VoteItem vi = new VoteItem();
            vi.AutoId = AutoId;
            // The current row is fetched through GetVoteItem with a VoteItem that has only AutoId
            // set; if the result table has no rows, Rows[0] throws.
            DataTable dt = GetVoteItem(vi).Tables[0];
            // Column index 3 of the first row is read as text, converted to int and increased by
            // one, so a stored 41 becomes 42.
            int VotingNum = (Util.ChangeStrToInt(dt.Rows[0][3].ToString())) + 1;
            builder = new StringBuilder();
            // The new count is written as a fixed value computed from the earlier read, not as an
            // increment in SQL, so reading and writing are two separate calls.
            builder.Append("update MisaZo_VoteItem set [VotingNum] = ?VotingNum where [AutoId]=?AutoId");
            MySqlParameter[] parameters = new MySqlParameter[]{
                 MySqlHelper.MakeInParam("?VotingNum",MySqlDbType.Int32,4,VotingNum),
                 MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)
            };
            // Returns the update's affected-row count, 0 when no row matched the AutoId.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }
        /// <summary>
        /// 获得投票项目列表
        /// </summary>
        /// <returns>DataSet结果集</returns>
        public DataSet GetVoteItem()
        {
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_VoteItem order by [SortingValue] desc");
        }
        /// <summary>
        /// 搜索投票项目
        /// </summary>
        /// <param name="vi">投票项目实体类</param>
        /// <returns>DataSet结果集</returns>
        public DataSet SearchVoteItem(VoteItem vi)
        {
            return null;
        }
        #endregion
    }
}
