/*
 * Reads and writes member rows in MisaZo_Member. Each method turns a Member entity, or a plain
 * value, into parameterized SQL and hands it to MySqlHelper, which returns an affected-row count,
 * a DataSet or a single cell. Before appending, every method puts a new StringBuilder into the
 * shared builder field, so SQL from an earlier call never carries into the next. Edits, deletes
 * and ban changes find rows by AutoId, while balance, rank and lookup methods find them by
 * MemberId, so the caller must fill the property the method uses. SearchUIMember calls
 * EditLastLoginTime with the same entity, so both statements match the same row.
 */
namespace MisaZo.Data
{
    #region 导入

    using System;
    using System.Data;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Collections;

    using MisaZo.Common;
    using MisaZo.Entity;
    using global::MySql.Data.MySqlClient;

    #endregion

    /// <summary>
    /// 会员管理操作
    /// </summary>
    public partial class MySql
    {
        /// <summary>
        /// 添加会员信息
        /// </summary>
        /// <param name="m">会员信息实体</param>
        /// <returns>是否添加会员</returns>
        public int AddMember(Member m)
        {
            // The column names and the placeholders are listed in the same order in the two halves
            // of the statement. A new column has to go into both halves, with a matching parameter
            // in the array below.
            this.builder = new StringBuilder();
            builder.Append("insert into MisaZo_Member(");
            builder.Append("[MemberId],[FullName],[Password],[PwdHint],[PwdHintAnswer],[Telephone],");
            builder.Append("[CellPhone],[Fax],[Email],[Origin],[Sex],[Address],[BirthDay],[QQ],[Msn],[OtherContactMethod],[CompanyName],");
            builder.Append("[FirmContactMethod],[FirmIntroduction],[AddingTime],[AlteringTime],[LoginNum],[LastLogingTime],[Introduction],[RankId],");
            builder.Append("[PointNum],[AccountBalance],[TotalConsumingSum],[RegIp],[RecommendManId],[IsVerified],[IsBanned],[BanPeriod],[BanTime],[BackRemarks],[Languages]) values(");
            builder.Append("?MemberId,?FullName,?Password,?PwdHint,?PwdHintAnswer,?Telephone,");
            builder.Append("?CellPhone,?Fax,?Email,?Origin,?Sex,?Address,?BirthDay,?QQ,?Msn,?OtherContactMethod,?CompanyName,");
            builder.Append("?FirmContactMethod,?FirmIntroduction,?AddingTime,?AlteringTime,?LoginNum,?LastLogingTime,?Introduction,?RankId,");
            builder.Append("?PointNum,?AccountBalance,?TotalConsumingSum,?RegIp,?RecommendManId,?IsVerified,?IsBanned,?BanPeriod,?BanTime,?BackRemarks,?Languages)");
            // Several columns get fixed starting values instead of entity values: LoginNum and
            // PointNum start at 0, IsVerified is true, IsBanned is false and BanPeriod is 100.
            // AddingTime, AlteringTime, LastLogingTime and BanTime all take the current time. The
            // array lists LastLogingTime before LoginNum, while the SQL lists them the other way
            // round.
            MySqlParameter[] para =  
                {
                    MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,m.MemberId),
                    MySqlHelper.MakeInParam("?FullName",MySqlDbType.VarChar,50,m.FullName),
                    MySqlHelper.MakeInParam("?Password",MySqlDbType.VarChar,50,m.Password),
                    MySqlHelper.MakeInParam("?PwdHint",MySqlDbType.VarChar,50,m.PwdHint),
                    MySqlHelper.MakeInParam("?PwdHintAnswer",MySqlDbType.VarChar,50,m.PwdHintAnswer),
                    MySqlHelper.MakeInParam("?Telephone",MySqlDbType.VarChar,50,m.Telephone),
                    MySqlHelper.MakeInParam("?CellPhone",MySqlDbType.VarChar,50,m.CellPhone),
                    MySqlHelper.MakeInParam("?Fax",MySqlDbType.VarChar,50,m.Fax),
                    MySqlHelper.MakeInParam("?Email",MySqlDbType.VarChar,50,m.Email),
                    MySqlHelper.MakeInParam("?Origin",MySqlDbType.VarChar,50,m.Origin),
                    MySqlHelper.MakeInParam("?Sex",MySqlDbType.Bit,2,m.Sex),
                    MySqlHelper.MakeInParam("?Address",MySqlDbType.VarChar,200,m.Address),
                    MySqlHelper.MakeInParam("?BirthDay",MySqlDbType.Date,8,Util.ConvertToDateTime(m.BirthDay)),
                    MySqlHelper.MakeInParam("?QQ",MySqlDbType.VarChar,50,m.QQ),
                    MySqlHelper.MakeInParam("?Msn",MySqlDbType.VarChar,50,m.Msn),
                    MySqlHelper.MakeInParam("?OtherContactMethod",MySqlDbType.VarChar,200,m.OtherContactMethod),
                    MySqlHelper.MakeInParam("?CompanyName",MySqlDbType.VarChar,100,m.CompanyName),
                    MySqlHelper.MakeInParam("?FirmContactMethod",MySqlDbType.VarChar,100,m.FirmContactMethod),
                    MySqlHelper.MakeInParam("?FirmIntroduction",MySqlDbType.VarChar,100,m.FirmIntroduction),
                    MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,8,DateTime.Now),
                    MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,8,DateTime.Now),
                    MySqlHelper.MakeInParam("?LastLogingTime",MySqlDbType.Date,8,DateTime.Now),
                    MySqlHelper.MakeInParam("?LoginNum",MySqlDbType.Int32,4,0),
                    MySqlHelper.MakeInParam("?Introduction",MySqlDbType.VarChar,50,m.Introduction),
                    MySqlHelper.MakeInParam("?RankId",MySqlDbType.VarChar,50,m.RankId),
                    MySqlHelper.MakeInParam("?PointNum",MySqlDbType.Int32,4,0),
                    MySqlHelper.MakeInParam("?AccountBalance",MySqlDbType.Decimal,8,m.AccountBalance),
                    MySqlHelper.MakeInParam("?TotalConsumingSum",MySqlDbType.Decimal,8,m.TotalConsumingSum),
                    MySqlHelper.MakeInParam("?RegIp",MySqlDbType.VarChar,50,m.RegIp),
                    MySqlHelper.MakeInParam("?RecommendManId",MySqlDbType.VarChar,50,m.RecommendManId),
                    MySqlHelper.MakeInParam("?IsVerified",MySqlDbType.Bit,2,true),
                    MySqlHelper.MakeInParam("?IsBanned",MySqlDbType.Bit,2,false),
                    MySqlHelper.MakeInParam("?BanPeriod",MySqlDbType.Int32,4,100),
                    MySqlHelper.MakeInParam("?BanTime",MySqlDbType.Date,8,DateTime.Now),
                    MySqlHelper.MakeInParam("?BackRemarks",MySqlDbType.VarChar,200,m.BackRemarks),
                    MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,m.Languages)
                };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }



        /// <summary>
        /// 更改会员级别
        /// </summary>
        /// <param name="m">会员信息</param>
        /// <returns></returns>
        public int UpdateMemberRank(Member m)
        {
            // Finds the row by MemberId, not AutoId, and sends the new RankId as Int32. Every row
            // with that MemberId gets the new rank.
            this.builder = new StringBuilder();
            this.builder.Append("Update MisaZo_Member set [RankId]=?RankId where [MemberId]=?MemberId");
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?RankId", MySqlDbType.Int32, 4, m.RankId), MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, m.MemberId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// 编辑会员资料：后台编辑
        /// </summary>
        /// <param name="m">会员实体</param>
        /// <returns>是否编辑成会员</returns>
        public int EditUIMember(Member m)
        {
            // Rewrites the password, contact and profile fields of the row with the given AutoId
            // and stamps AlteringTime with the current time. Rank, points, balance and ban columns
            // are left as they are; EditMember writes those.
            this.builder = new StringBuilder();
            builder.Append("update MisaZo_Member set [PwdHint]=?PwdHint,[FullName]=?FullName,");
            builder.Append("[PassWord]=?PassWord,[PwdHintAnswer]=?PwdHintAnswer,[TelePhone]=?TelePhone,");
            builder.Append("[CellPhone]=?CellPhone,[Fax]=?Fax,[Email]=?Email,[Address]=?Address,[ZipCode]=?ZipCode,");
            builder.Append("[BirthDay]=?BirthDay,[Qq]=?Qq,[Msn]=?Msn,[OtherContactMethod]=?OtherContactMethod,");
            builder.Append("[AlteringTime]=?AlteringTime,Introduction=?Introduction where [AutoId]=?AutoId");
            MySqlParameter[] para =  { 
                                          MySqlHelper.MakeInParam("?PwdHint", MySqlDbType.VarChar, 200, m.PwdHint),
                                          MySqlHelper.MakeInParam("?FullName",MySqlDbType.VarChar,50,m.FullName),
                                          MySqlHelper.MakeInParam("?PassWord",MySqlDbType.VarChar,100,m.Password),
                                          MySqlHelper.MakeInParam("?PwdHintAnswer",MySqlDbType.VarChar,50,m.PwdHintAnswer),
                                          MySqlHelper.MakeInParam("?TelePhone",MySqlDbType.VarChar,20,m.Telephone),
                                          MySqlHelper.MakeInParam("?CellPhone",MySqlDbType.VarChar,20,m.CellPhone),
                                          MySqlHelper.MakeInParam("?Fax",MySqlDbType.VarChar,20,m.Fax),
                                          MySqlHelper.MakeInParam("?Email",MySqlDbType.VarChar,50,m.Email),
                                          MySqlHelper.MakeInParam("?Address",MySqlDbType.VarChar,200,m.Address),
                                          MySqlHelper.MakeInParam("?ZipCode",MySqlDbType.VarChar,20,m.ZipCode),
                                          MySqlHelper.MakeInParam("?BirthDay",MySqlDbType.Date,8,Util.ConvertToDateTime(m.BirthDay)),
                                          MySqlHelper.MakeInParam("?Qq",MySqlDbType.VarChar,20,m.QQ),
                                          MySqlHelper.MakeInParam("?Msn",MySqlDbType.VarChar,50,m.Msn),
                                          MySqlHelper.MakeInParam("?OtherContactMethod",MySqlDbType.VarChar,100,m.OtherContactMethod),
                                          MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,8,DateTime.Now),
                                          MySqlHelper.MakeInParam("?Introduction",MySqlDbType.VarChar,800,m.Introduction),
                                          MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,m.AutoId)
                                      };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), para);

        }
        /// <summary>
        /// 编辑会员资料
        /// </summary>
        /// <param name="m">会员实体</param>
        public int EditMember(Member m)
        {
            // Updates the password and the managed fields (rank, points, balance, verification and
            // ban state) of the row with the given AutoId. Each listed column is overwritten with
            // whatever the entity holds, so a property left unset on the entity replaces the
            // stored value.
            this.builder = new StringBuilder();
            builder.Append("update MisaZo_Member set [PassWord]=?PassWord,[AlteringTime]=?AlteringTime,");

            builder.Append("RankId=?RankId,PointNum=?PointNum,AccountBalance=?AccountBalance,[IsVerified]=?IsVerified,[IsBanned]=?IsBanned,[BanPeriod]=?BanPeriod,[BanTime]=?BanTime,[BackRemarks]=?BackRemarks where [AutoId]=?AutoId");

            // AlteringTime is always set to the current time. Every other value comes straight
            // from the entity.
            MySqlParameter[] para =  { 
                                           MySqlHelper.MakeInParam("?PassWord",MySqlDbType.VarChar,100,m.Password),
                                          MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,20,DateTime.Now),
                                          MySqlHelper.MakeInParam("?RankId",MySqlDbType.Int32,4,m.RankId),
                                          MySqlHelper.MakeInParam("?PointNum",MySqlDbType.Int32,4,m.PointNum),
                                          MySqlHelper.MakeInParam("?AccountBalance",MySqlDbType.Decimal,8,m.AccountBalance),
                                          MySqlHelper.MakeInParam("?IsVerified",MySqlDbType.Bit,2,m.IsVerified),
                                          MySqlHelper.MakeInParam("?IsBanned",MySqlDbType.Bit,2,m.IsBanned),                    
                                          MySqlHelper.MakeInParam("?BanPeriod",MySqlDbType.Int32,4,m.BanPeriod),
                                          MySqlHelper.MakeInParam("?BanTime",MySqlDbType.Date,4,m.BanTime),
                                          MySqlHelper.MakeInParam("?BackRemarks",MySqlDbType.VarChar,200,m.BackRemarks),                        
                                          MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,m.AutoId)
                                      };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), para);
        }

        /// <summary>
        /// 删除会员
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public int DelMember(Member m)
        {
            // Deletes the row whose AutoId matches. An AutoId that matches no row deletes nothing.
            this.builder = new StringBuilder();
            builder.Append("delete from MisaZo_Member where [AutoId]=?AutoId");
            MySqlParameter[] para = {
                                          MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,m.AutoId)
                                     };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), para);
        }
        /// <summary>
        /// 查询会员信息
        /// </summary>
        /// <param name="m">会员实体</param>
        /// <returns>查询到的会员信息集</returns>
        public DataSet GetMember(Member m)
        {
            // Builds a paged select through SqlBuilder from the column list, PageSize, PageIndex
            // and the [AutoId] key. It passes no extra condition, so no parameters are needed.
            return MySqlHelper.RunSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_Member", m.ColumnList, null, m.PageSize, m.PageIndex, "[AutoId]"));
        }
        /// <summary>
        /// 添加会员账户余额
        /// </summary>
        /// <param name="m"></param>
        /// <param name="moneySum"></param>
        /// <returns></returns>
        public int AddMemberBalance(Member m, decimal moneySum)
        {
            // The sum is added inside the SQL ([AccountBalance]+?MoneySum), so it applies to the
            // value stored at that moment rather than to a value read earlier. A negative moneySum
            // lowers the balance, and TotalConsumingSum is not touched.
            this.builder = new StringBuilder();
            builder.Append("Update MisaZo_Member set [AccountBalance]=[AccountBalance]+?MoneySum where [MemberId]=?MemberId");
            MySqlParameter[] para = 
            {
                MySqlHelper.MakeInParam("?MoneySum",MySqlDbType.Decimal,8,moneySum),
                MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,m.MemberId)
                                        };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), para);
        }
        /// <summary>
        /// 修改会员账户余额和会员交易总额
        /// </summary>
        /// <param name="m"></param>
        /// <param name="moneySum"></param>
        /// <returns></returns>
        public int AddMemberBalanceAndConsume(Member m, decimal moneySum)
        {
            // The sign of moneySum picks the branch. A positive amount only tops up the balance:
            // +50 on a balance of 100 gives 150, and the total is unchanged. Zero or a negative
            // amount goes to the second branch: -30 with a balance of 100 and a total of 20 gives
            // a balance of 70 and a total of 50.
            if (moneySum > 0)
            {
                this.builder = new StringBuilder();
                builder.Append("Update MisaZo_Member set [AccountBalance]=[AccountBalance]+ ?MoneySum where [MemberId]=?MemberId");

                MySqlParameter[] para1 = 
                {
                    MySqlHelper.MakeInParam("?MoneySum",MySqlDbType.Decimal,8,moneySum),
                    MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,m.MemberId)
                                          };
                return MySqlHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), para1);
            }
            else
            {
                this.builder = new StringBuilder();
                builder.Append("Update MisaZo_Member set [AccountBalance]=[AccountBalance]- ?MoneySum ,[TotalConsumingSum]=[TotalConsumingSum]+ ?MoneySum where [MemberId]=?MemberId");

                MySqlParameter[] para1 = 
                {
                    MySqlHelper.MakeInParam("?MoneySum",MySqlDbType.Decimal,8,Math.Abs(moneySum)),
                    MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,m.MemberId)
                                          };
                return MySqlHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), para1);
            }
        }
        /// <summary>
        /// 根据会员ID查询会员信息
        /// </summary>
        /// <param name="m">会员实体</param>
        /// <returns>查询到的会员信息记录集</returns>
        public DataSet GetMemberByMemberId(Member m)
        {
            this.builder = new StringBuilder();
            // Exact match on MemberId, returning every column of the matching rows.
            builder.Append("select * from MisaZo_Member where [MemberId]=?MemberId");
            MySqlParameter[] para = 
            {
                MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,m.MemberId)
                                         };
            return MySqlHelper.RunParamedSqlGetDataSet(this.builder.ToString(), para);
        }

        /// <summary>
        /// 通过会员Id获得会员折旧信息
        /// </summary>
        /// <param name="m">会员实体</param>
        /// <returns>折率</returns>
        public decimal GetRankDiscountByMemberId(Member m)
        {
            this.builder = new StringBuilder();
            // The subquery looks up the member's RankId. The outer query then reads the discount
            // column of the MisaZo_MemberRank row whose AutoId equals that RankId.
            builder.Append("Select [discount] From MisaZo_MemberRank Where [AutoId]=(Select [RankId] from MisaZo_Member Where [MemberId]=?MemberId)");
            MySqlParameter[] para ={ MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, m.MemberId) };
            object o = MySqlHelper.RunParamedSqlGetFirstCellValue(this.builder.ToString(), para);
            // When the helper returns null, 100 is returned. Otherwise the cell goes through
            // Convert.ToDecimal.
            return o == null ? 100 : Convert.ToDecimal(o);
        }


        /// <summary>
        /// 后台会员管理查询
        /// </summary>
        /// <param name="m">会员实体</param>
        /// <returns>是否查询到</returns>
        public int SearchUIMember(Member m)
        {
            builder = new StringBuilder();
            // Counts the rows where language, MemberId and Password all match together.
            builder.Append("select count(*) from MisaZo_Member where [Languages]=?languages and [MemberId]=?MemberId and [Password]=?Password");
            MySqlParameter[] para = 
                {
                    MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,m.Languages),
                    MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,m.MemberId),
                    MySqlHelper.MakeInParam("?Password",MySqlDbType.VarChar,50,m.Password)
                 };
            // The first cell is turned into a string and then into an int by Util.ChangeStrToInt.
            int num = Util.ChangeStrToInt(MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para).ToString());
            if (num > 0)
            {
                // Only runs when the count is above 0. It passes the same entity, so the
                // login-time update filters on the same three values.
                this.EditLastLoginTime(m);
            }
            // Returns the count itself rather than a true/false flag, so several matching rows
            // give a number above 1.
            return num;
        }

        /// <summary>
        /// 修改登录时间
        /// </summary>
        /// <param name="m">会员实体类</param>
        /// <returns></returns> 
        public int EditLastLoginTime(Member m)
        {
            this.builder = new StringBuilder();
            // Sets LastLogingTime to the current time on every row that matches language, MemberId
            // and Password. Returns the affected-row count, which is 0 when nothing matches.
            builder.Append("update MisaZo_Member set LastLogingTime=?LastTime where Languages=?languages and MemberId=?MemberId and Password=?Password");
            MySqlParameter[] para = 
               {
                    MySqlHelper.MakeInParam("?LastTime",MySqlDbType.Date,8,DateTime.Now),
                    MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,m.Languages),
                    MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,m.MemberId),
                    MySqlHelper.MakeInParam("?Password",MySqlDbType.VarChar,50,m.Password)
                };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), para);
        }
        /// <summary>
        /// 查询会员资料
        /// </summary>
        /// <returns>会员ID数据集</returns>
        public DataSet GetMember()
        {

            // Every member, highest AutoId first, with no paging and no language filter.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_Member order by [AutoID] desc");
        }

        /// <summary>
        /// 获取语言单元的会员
        /// </summary>
        /// <param name="languages">语言单元</param>
        /// <returns>查询出来的有关语言单元的会员</returns>
        public DataSet GetMember(string languages)
        {
            this.builder = new StringBuilder();
            // Filters on language only and has no order by, so row order is whatever the database
            // returns.
            builder.Append("select * from MisaZo_Member where [Languages]=?Languages");
            MySqlParameter[] para = 
            {
                MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,languages)
                                        };
            return MySqlHelper.RunParamedSqlGetDataSet(this.builder.ToString(), para);
        }

        /// <summary>
        /// 根据会员资料在数据库搜索会员信息
        /// </summary>
        /// <param name="m">会员实体</param>
        /// <returns>查询到的会员信息记录集</returns>
        public DataSet SearchMember(Member m)
        {
            this.builder = new StringBuilder();
            ArrayList paraList = new ArrayList();
            // Only an empty string skips this filter. A null MemberId is not equal to "", so it
            // still adds the condition.
            if (m.MemberId != "")
            {
                // concat wraps the value in % on both sides, which makes it a substring match:
                // "ab" matches "xaby".
                builder.Append(" and [MemberId] like concat('%',?MemberId,'%')");
                paraList.Add(MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, m.MemberId));
            }

            if (m.FullName != "")
            {
                builder.Append(" and [FullName] like concat('%',?FullName,'%')");
                paraList.Add(MySqlHelper.MakeInParam("?FullName", MySqlDbType.VarChar, 50, m.FullName));
            }
            if (m.Email != "")
            {
                builder.Append(" and [Email] like concat('%',?Email,'%')");
                paraList.Add(MySqlHelper.MakeInParam("?Email", MySqlDbType.VarChar, 50, m.Email));
            }
            // DateTime.MinValue leaves AddingTime unfiltered. Any other value keeps only members
            // added on or after that date.
            if (!m.AddingTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [AddingTime] >=?AddingTime");
                paraList.Add(MySqlHelper.MakeInParam("?AddingTime", MySqlDbType.Date, 8, m.AddingTime));
            }
            // ToArray(typeof(MySqlParameter)) needs every item in paraList to be a MySqlParameter.
            // With no filters the array is empty.
            MySqlParameter[] para = (MySqlParameter[])paraList.ToArray(typeof(MySqlParameter));
            // The column list goes through CheckColumnList before SqlBuilder. Paging uses PageSize
            // and PageIndex with [AutoId] as the key.
            return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_Member", CheckColumnList(m.ColumnList), this.builder.ToString(), m.PageSize, m.PageIndex, "[AutoId]"), para);
        }

        /// <summary>
        /// 会员冻结
        /// </summary>
        /// <param name="m">会员实体</param>
        /// <returns></returns>
        public int SuspendMember(Member m)
        {
            builder = new StringBuilder();
            // Only sets IsBanned to 1. BanPeriod and BanTime keep their stored values.
            builder.Append("Update MisaZo_Member set [IsBanned]=1 where [AutoId]=?AutoId");
            MySqlParameter[] para = 
            {
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,m.AutoId)
                                        };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// 会员解冻
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public int ReStartMember(Member m)
        {
            builder = new StringBuilder();
            // Only clears IsBanned to 0. BanPeriod and BanTime keep their stored values.
            builder.Append("Update MisaZo_Member set [IsBanned]=0 where [AutoId]=?AutoId");
            MySqlParameter[] para = 
            {
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,m.AutoId)
                                        };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 会员充值
        /// </summary>
        /// <param name="m">会员实体</param>
        /// <param name="rechargeNum">充值金额</param>
        /// <returns>是否充值成功</returns>
        public int MemberRecharge(Member m, decimal rechargeNum)
        {
            this.builder = new StringBuilder();
            // Adds rechargeNum to both AccountBalance and TotalConsumingSum in one statement, with
            // the same placeholder used twice. A recharge of 20 on a balance of 100 and a total of
            // 30 gives 120 and 50.
            builder.Append("Update MisaZo_Member set [AccountBalance]=[AccountBalance]+?recharegeNum,[TotalConsumingSum]=[TotalConsumingSum]+?recharegeNum where [MemberId]=@memberId");
            MySqlParameter[] para = {
                                     MySqlHelper.MakeInParam("?recharegeNum",MySqlDbType.Decimal,8,rechargeNum),
                                     MySqlHelper.MakeInParam("?memberId",MySqlDbType.VarChar,50,m.MemberId)
                                     };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), para);
        }
        /// <summary>
        /// 取出会员余额
        /// </summary>
        /// <param name="m">会员实体</param>
        /// <returns>会员余额</returns>
        public decimal GetMemberBalance(Member m)
        {
            this.builder = new StringBuilder();
            builder.Append("Select [AccountBalance] from MisaZo_Member where [MemberId]=?memberId");
            MySqlParameter[] para = 
            {
                MySqlHelper.MakeInParam("?memberId",MySqlDbType.VarChar,50,m.MemberId)
                                       };
            // The balance is read as the first cell of the result.
            object o = MySqlHelper.RunParamedSqlGetFirstCellValue(this.builder.ToString(), para);
            // Null gives 0. Otherwise the cast is an unboxing, so it only succeeds when the cell
            // comes back boxed as a decimal.
            return o == null ? 0 : (decimal)o;
        }
        /// <summary>
        ///  检查会员信息
        /// </summary>
        /// <param name="m">会员实体</param>
        /// <param name="checkEmail">Email检查或帐号检查</param>
        /// <returns>查询到的会员信息</returns>
        public int CheckMember(Member m, bool checkEmail)
        {

            // checkEmail chooses between counting rows with the same Email (true) or the same
            // MemberId (false). A result above 0 means the value is already stored. When the
            // helper returns null, 0 is returned.
            if (checkEmail)
            {
                this.builder = new StringBuilder();
                builder.Append("select Count(Email) from MisaZo_Member where [Email]=?Email");
                MySqlParameter[] para = { MySqlHelper.MakeInParam("?Email", MySqlDbType.VarChar, 50, m.Email) };
                object o = MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para);
                return o == null ? 0 : Convert.ToInt32(o);
            }
            else
            {
                this.builder = new StringBuilder();
                builder.Append("select Count(MemberId) from MisaZo_Member where [MemberId]=?MemberId");
                MySqlParameter[] para = { MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, m.MemberId) };
                object o = MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para);
                return o == null ? 0 : Convert.ToInt32(o);
            }
        }
        /// <summary>
        /// 获取会员语言
        /// </summary>
        /// <param name="m">会员类实体</param>
        /// <returns>语言</returns>
        public string GetMemberLanguage(Member m)
        {
            this.builder = new StringBuilder();
            // Reads the Languages column of the row with this MemberId.
            builder.Append("Select [Languages] from MisaZo_Member where [MemberId]=?MemberId");
            MySqlParameter[] para = 
            {
                MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,m.MemberId)
                                       };
            object o = MySqlHelper.RunParamedSqlGetFirstCellValue(this.builder.ToString(), para);
            // Null becomes an empty string. Any other value is returned through ToString.
            return o == null ? string.Empty : o.ToString();
        }
    }
}
