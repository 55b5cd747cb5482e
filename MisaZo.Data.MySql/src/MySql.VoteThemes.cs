using System;
using System.Text;
using MySql.Data.MySqlClient;
using MisaZo.Entity;
using System.Data;
using MisaZo.Common;

namespace MisaZo.Data
{
    /// <summary>
    /// 投票主题DB操作接口实现类(DBMysql实现)
    /// </summary>
    public partial class MySql
    {
        #region 增删改
        /// <summary>
        /// 增加投票主题
        /// </summary>
        /// <param name="vt">投票主题实体类</param>
        /// <returns>int成功标识</returns>
        public int AddVoteTheme(VoteTheme vt)
        {
            // Opening a theme first closes the others of its language, so one theme stays open. Zero
            // closed rows, as in an empty table, still lets the insert go ahead.
            if (UpdateType(vt.ThemeOpen)>=0)
            {
                builder = new StringBuilder();
                builder.Append("insert into MisaZo_VoteTheme([ThemeContent],[ThemeOpen],[AddingTime],[SortingValue],[Languages])values(?ThemeContent,?ThemeOpen,?AddingTime,?SortingValue,?Languages)");
                MySqlParameter[] parameters1 = new MySqlParameter[]{ 
                MySqlHelper.MakeInParam("?ThemeContent",MySqlDbType.VarChar,100,vt.ThemeContent),
                MySqlHelper.MakeInParam("?ThemeOpen",MySqlDbType.Bit,2,vt.ThemeOpen),
                MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,4,System.DateTime.Now),
                MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,vt.SortingValue),
                MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,vt.Languages)
            };
                return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters1);
            }
            else
            {
                return  -1;
            }
        }
        /// <summary>
        /// 指定条件修改 ThemeOpen 字段
        /// </summary>
        public int UpdateType(bool? Type)
        {
            // Only an explicit true closes the other themes; false or null returns 1 at once, and
            // the caller then goes on with its write.
            if (Type == true)
            {
                // GetVoteTheme() returns themes of every language; the update below closes only
                // the open themes of the operator's current language.
                DataSet ds = GetVoteTheme();
                if (ds != null) 
                {
                    // A result with tables runs the update even when the table has no rows; the
                    // update then affects 0 rows, which AddVoteTheme accepts.
                    if (ds.Tables.Count > 0) 
                    {
                        builder = new StringBuilder();
                        // Every theme of the operator's current language is set to closed before the
                        // caller opens its own; other languages keep their open theme.
                        builder.Append("Update MisaZo_VoteTheme set [ThemeOpen]=?Type where [Languages]=?Languages");
                        MySqlParameter[] parameters = new MySqlParameter[] { 
                            MySqlHelper.MakeInParam("?Type",MySqlDbType.Bit,2,false),
                            MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,MisaZoCookie.ReadOperatorCurrLanguage())
                        };
                        return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return 1;
                }
            }
            return 1;
        }
        /// <summary>
        /// 修改投票主题
        /// </summary>
        /// <param name="vt">投票主题实体类</param>
        /// <returns>int成功标识</returns>
        public int EditVoteTheme(VoteTheme vt)
        {
            // Closing the other themes happens before this theme's own update, so when the theme
            // is opened it remains the only open one of its language.
            if (UpdateType(vt.ThemeOpen)>=0)
            {
                builder = new StringBuilder();
                // Languages is left out of the update, so a theme keeps the language it was
                // created with.
                builder.Append("update MisaZo_VoteTheme set [ThemeContent]=?ThemeContent,[ThemeOpen]=?ThemeOpen,[AlteringTime]=?AlteringTime,[SortingValue]=?SortingValue where [AutoId]=?AutoId");
                MySqlParameter[] parameters = new MySqlParameter[]{ 
                MySqlHelper.MakeInParam("?ThemeContent",MySqlDbType.VarChar,100,vt.ThemeContent),
                MySqlHelper.MakeInParam("?ThemeOpen",MySqlDbType.Bit,2,vt.ThemeOpen),
                MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,4,System.DateTime.Now),
                MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,vt.SortingValue),
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,vt.AutoId)
                };
                return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// 删除投票主题
        /// </summary>
        /// <param name="vt">投票主题实体类</param>
        /// <returns>int成功标识</returns>
        public int DelVoteTheme(VoteTheme vt)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_VoteTheme where [AutoId]=?AutoId");
            MySqlParameter[] parameters = new MySqlParameter[]{ 
                 MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,vt.AutoId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }
        #endregion

        #region 查询
        /// <summary>
        /// 获得投票主题列表
        /// </summary>
        /// <param name="vt">投票主题实体类</param>
        /// <returns>DataSet结果集</returns>
        public DataSet GetVoteTheme(VoteTheme vt)
        {
            return MySqlHelper.RunSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_VoteTheme", vt.ColumnList, null, vt.PageSize, vt.PageIndex, "[SortingValue]"));
        }
        /// <summary>
        /// 获得投票主题列表
        /// </summary>
        /// <param name="Languages">语言语种</param>
        /// <returns>DataSet结果集</returns>
        public DataSet GetVoteTheme(string Languages)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_VoteTheme where [Languages]=?Languages order by [SortingValue] desc");
            MySqlParameter[] parameters = new MySqlParameter[] { 
                 MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,Languages)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }
        /// <summary>
        /// 获得投票主题列表
        /// </summary>
        /// <returns>DataSet结果集</returns>
        public DataSet GetVoteTheme()
        {
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_VoteTheme order by [SortingValue] desc");
        }
        /// <summary>
        /// 搜索投票主题
        /// </summary>
        /// <param name="vt">投票主题实体类</param>
        /// <returns>DataSet结果集</returns>
        public DataSet SearchVoteTheme(VoteTheme vt)
        {
            // Always returns null.
            return null;
        }
        /// <summary>
        /// 获得开启的投票主题列表
        /// </summary>
        /// <param name="vt">投票主题实体类</param>
        /// <returns>DataSet结果集</returns>
        public DataSet GetVoteOpenTheme(VoteTheme vt)
        {
            builder = new StringBuilder();
            // Open themes are matched with ThemeOpen=1, the value this query takes as true. The
            // result holds one row for each item of an open theme in the given language, and a
            // theme with no items gives no row.
            builder.Append("select MisaZo_VoteTheme.[ThemeContent],MisaZo_VoteTheme.[ThemeOpen],MisaZo_VoteItem.[AutoId],MisaZo_VoteItem.[ThemeId],MisaZo_VoteItem.[ItemContent],MisaZo_VoteItem.[VotingNum],MisaZo_VoteItem.[SortingValue] from MisaZo_VoteTheme,MisaZo_VoteItem where MisaZo_VoteTheme.[Languages]=?Languages and MisaZo_VoteTheme.[ThemeOpen]=1 and MisaZo_VoteTheme.[AutoId]=MisaZo_VoteItem.[ThemeId]");
            MySqlParameter[] parameters = new MySqlParameter[] { 
                 MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,vt.Languages)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }
        /// <summary>
        /// 获得开启的投票主题标识
        /// </summary>
        /// <param name="Languages">语言语种</param>
        /// <returns>int投票主题标识</returns>
        public int GetVoteOpenTheme(string Languages)
        {
            builder = new StringBuilder();
            // When several themes are open, only the first returned AutoId is used. With no open
            // theme the result is 0.
            builder.Append("select AutoId from MisaZo_VoteTheme where [Languages]=?Languages and [ThemeOpen]=1");
            MySqlParameter[] parameters = new MySqlParameter[] { 
                 MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,Languages)
            };
            object obj = MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameters);
            // The (int) cast needs the driver to return Int32; a DBNull or a different integer
            // type would throw.
            return obj == null ? 0 : (int)obj;
        }
        #endregion
    }
}
