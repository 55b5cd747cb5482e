/*
 * Reads and writes member, member-rank and product-category rows in SQL Server. Each method builds
 * its SQL text in the shared builder field, or sqlBuilder as well in SearchMember, and wraps
 * inputs with SqlHelper.MakeInParam. It then hands both to one SqlHelper runner, which returns
 * either an affected-row count, the first cell of the result, or a DataSet. Paged lists get their
 * query text from SqlHelper.SqlBuilder, and scalar lookups turn a null result into a default.
 * Login runs SearchUIMember first, then GetMemberRoler, and stamps the time through
 * EditLastLoginTime only when the member is not blocked.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Text;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Data
{
    public partial class SqlServer : IDataProvider
    {
        #region 会员

        /// <summary>
        /// 记录会员登录日期
        /// </summary>
        /// <param name="Member">会员 ID</param>
        /// <returns>参数指定的会员所影响的个数</returns>
        public int SetLastLoginTime(string Member)
        {
            // The builder field is shared by every method in the class, so each method replaces it
            // with a fresh instance before appending its own statement.
            builder = new StringBuilder();
            // Matches on MemberId alone, unlike EditLastLoginTime, which also requires the
            // language and password to match.
            builder.Append("Update MisaZo_Member set LastLogingTime=@LastLogingTime where MemberId=@MemberId");
            SqlParameter[] parameters =
            {
                SqlHelper.MakeInParam("@LastLogingTime",SqlDbType.DateTime,8,DateTime.Now),
                SqlHelper.MakeInParam("@MemberId",SqlDbType.VarChar,50,Member)
            };
            // Returns 0 when no member has this id and 1 for a single match; the timestamp is the
            // web server's clock, not the database's.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 会员帐户余额相加
        /// </summary>
        /// <param name="m">会员实体</param>
        /// <param name="moneySum">要添加的余额</param>
        /// <returns>影响的行数</returns>
        public int AddMemberBalance(Member m, decimal moneySum)
        {
            builder = new StringBuilder();
            // The addition happens inside the UPDATE, so the new balance is computed from the
            // stored value rather than a value read earlier. A negative moneySum lowers the
            // balance.
            builder.Append("Update MisaZo_Member set [AccountBalance]=[AccountBalance]+@MoneySum where [MemberId]=@MemberId");
            SqlParameter[] parameters =
            {
                SqlHelper.MakeInParam("@MoneySum",SqlDbType.Decimal,8,moneySum),
                SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,50,m.MemberId)
            };
            // The result is the number of matched rows, so 0 means the member id was not found and
            // no balance changed.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 改变会员帐户余额并且累加消费总金额
        /// </summary>
        /// <param name="m">会员实体</param>
        /// <param name="moneySum">要改变的金额</param>
        /// <returns>受影响的行数</returns>
        public int AddMemberBalanceAndConsume(Member m, decimal moneySum)
        {
            // A positive amount only raises the balance. Zero or a negative amount takes the
            // second branch, which also adds the spent amount to TotalConsumingSum.
            if (moneySum > 0)
            {
                builder = new StringBuilder();
                // Only AccountBalance changes here; the @MS parameter is supplied but this
                // statement does not reference it.
                builder.Append("Update MisaZo_Member set [AccountBalance]=[AccountBalance]+ @MoneySum where [MemberId]=@MemberId");
                SqlParameter[] parameters =
                {
                    SqlHelper.MakeInParam("@MoneySum",SqlDbType.Decimal,8,moneySum),
                    SqlHelper.MakeInParam("@MS",SqlDbType.Decimal,8,moneySum),
                    SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,50,m.MemberId)
                };
                return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
            }
            else
            {
                builder = new StringBuilder();
                // For moneySum = -30, @MoneySum is -30 and @MS is Math.Abs(-30) = 30, so the
                // balance drops by 30 while TotalConsumingSum grows by 30. For moneySum = 0 both
                // columns gain 0.
                builder.Append("Update MisaZo_Member set [AccountBalance]=[AccountBalance]+ @MoneySum ,[TotalConsumingSum]=[TotalConsumingSum]+ @MS where [MemberId]=@MemberId");
                SqlParameter[] parameters =
                {
                    SqlHelper.MakeInParam("@MoneySum",SqlDbType.Decimal,8,moneySum),
                    SqlHelper.MakeInParam("@MS",SqlDbType.Decimal,8,Math.Abs(moneySum)),
                    SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,50,m.MemberId)
                };
                return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
            }
        }

        /// <summary>
        /// 获得会员的帐户余额
        /// </summary>
        /// <param name="m">实体参数</param>
        /// <returns>获得的会员帐户余额</returns>
        public decimal GetMemberBalance(Member m)
        {
            builder = new StringBuilder();
            builder.Append("Select [AccountBalance] from misazo_member where [MemberId]=@memberId");
            SqlParameter[] parameter =
            {
               SqlHelper.MakeInParam("@memberId",SqlDbType.NVarChar,50,m.MemberId)
            };
            // The first cell of the result is the stored balance.
            object result = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameter);
            // A null from the helper, such as when no member matches, is reported as a balance of
            // 0 and not as a missing member.
            return result == null ? 0 : (decimal)result;
        }

        /// <summary>
        /// 通过指定会员的编号得到它的详细资料
        /// </summary>
        /// <param name="m">要返回的会员的编号</param>
        /// <returns>数据集</returns>
        public DataSet GetMemberByMemberId(Member m)
        {
            builder = new StringBuilder();
            // Returns every column of the matching row or rows in one DataSet; an unknown id
            // yields a DataSet whose table has no rows.
            builder.Append("select * from MisaZo_Member where [MemberId]=@MemberId");
            SqlParameter[] parameter =
            {
               SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,50,m.MemberId)
            };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameter);
        }

        /// <summary>
        /// 获得会员的的折扣
        /// </summary>
        /// <param name="m">会员实体类</param>
        /// <returns>返回会员折扣</returns>
        public decimal GetRankDiscountByMemberId(Member m)
        {
            builder = new StringBuilder();
            // The subquery takes the member's RankId and the outer query reads the discount of the
            // rank whose AutoId equals it. When the member or its rank row does not exist, the
            // outer query returns no row.
            builder.Append("Select [discount] From MisaZo_MemberRank Where [AutoId]=(Select [RankId] from MisaZo_Member Where [MemberId]=@MemberId)");
            SqlParameter[] parameter =
            {
              SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,50,m.MemberId)
            };
            object result = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameter);
            // 100 is the fallback when the helper returns null, for example for a member with no
            // matching rank. Other values go through Convert.ToDecimal, so both decimal and money
            // column types convert.
            return result == null ? 100 : Convert.ToDecimal(result);
        }

        /// <summary>
        /// 会员的登陆
        /// </summary>
        /// <param name="m">会员实体</param>
        /// <returns>登陆成功的记录数，如果为1，表示成功</returns>
        public int SearchUIMember(Member m)
        {
            builder = new StringBuilder();
            // The row must match the language as well as the id and password, so the same id and
            // password under another language count as 0. COUNT(*) always yields exactly one row,
            // so the first cell is never absent.
            builder.Append("select count(*) from MisaZo_Member where [Languages]=@languages and [MemberId]=@MemberId and [Password]=@Password");
            SqlParameter[] parameters =
            {
                SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,m.Languages),
                SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,50,m.MemberId),
                SqlHelper.MakeInParam("@Password",SqlDbType.NVarChar,50,m.Password)
            };
            // The count is turned into text and then parsed by Util.ConvertToInt to get an int.
            int intResult = Util.ConvertToInt(SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameters).ToString());
            // A count of 0 is returned unchanged, meaning the credentials did not match. Only a
            // positive count goes on to the block check.
            if (intResult > 0)
            {
                // GetMemberRoler decides, from the member id alone, whether the login may proceed.
                // When it returns true the login time is written using the same three conditions
                // that were just matched.
                if (GetMemberRoler(m.MemberId))
                {
                    EditLastLoginTime(m);
                }
                else
                {
                    //把登陆的结果设定为-1，表示会员被屏蔽了
                    intResult = -1;
                }
            }
            // The possible results are 0 for no match, -1 for a matched but blocked member, and
            // the positive match count for a successful login.
            return intResult;
        }

        /// <summary>
        /// 修改会员的登陆日期
        /// </summary>
        /// <param name="m">会员实体类</param>
        /// <returns>影响的数据条数</returns>
        public int EditLastLoginTime(Member m)
        {
            builder = new StringBuilder();
            // The WHERE clause repeats the login conditions, so only the row that passed the login
            // check gets the new time. This column is written as SmallDateTime, which keeps minute
            // precision, whereas SetLastLoginTime writes a full DateTime.
            builder.Append("update MisaZo_Member set LastLogingTime=@LastTime where [Languages]=@languages and [MemberId]=@MemberId and [Password]=@Password");
            SqlParameter[] parameters =
            {
                SqlHelper.MakeInParam("@LastTime",SqlDbType.SmallDateTime,8,DateTime.Now),
                SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,m.Languages),
                SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,100,m.MemberId),
                SqlHelper.MakeInParam("@Password",SqlDbType.NVarChar,50,m.Password)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 分页得到会员数据集
        /// </summary>
        /// <param name="m">数据库操作实体</param>
        /// <returns>包含有会员的数据集</returns>
        public DataSet GetMember(Member m)
        {
            builder = new StringBuilder();
            // The table name, the entity's column list, no extra condition, the page size and
            // index, and the [AutoId] sort column all go to SqlHelper.SqlBuilder, which returns
            // the paging query text. No parameters are needed because nothing user-supplied is
            // bound.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_Member", m.ColumnList, null, m.PageSize, m.PageIndex, "[AutoId]"));

            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 搜索会员 
        /// </summary>
        /// <param name="m">参数实体数据集</param>
        /// <returns>符合搜索的数据集</returns>
        public DataSet SearchMember(Member m)
        {
            // builder collects the optional WHERE fragments and sqlBuilder receives the finished
            // paging query. The parameters list grows in step with the fragments, so each
            // placeholder that is used has exactly one matching parameter.
            builder = new StringBuilder();
            sqlBuilder = new StringBuilder();
            ArrayList parameters = new ArrayList();

            // An empty string skips a filter. Each fragment starts with " and ", so any
            // combination of the four filters concatenates into one condition string.
            if (m.MemberId != "")
            {
                // The value is bound as a parameter and wrapped in % on the server, so this is a
                // contains-match. For example, "abc" matches both "xabcy" and "abc".
                builder.Append(" and [MemberId] like '%'+@MemberId+'%'");
                parameters.Add(SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, m.MemberId));
            }
            if (m.FullName != "")
            {
                builder.Append(" and [FullName] like '%'+@FullName+'%'");
                parameters.Add(SqlHelper.MakeInParam("@FullName", SqlDbType.NVarChar, 50, m.FullName));
            }
            if (m.Email != "")
            {
                builder.Append(" and [Email] like '%'+@Email+'%'");
                parameters.Add(SqlHelper.MakeInParam("@Email", SqlDbType.NVarChar, 50, m.Email));
            }
            // DateTime.MinValue serves as the no-date marker, so the default value of AddingTime
            // leaves this filter off.
            if (!m.AddingTime.Equals(DateTime.MinValue))
            {
                // The range runs from the given value up to, but not including, one day later. A
                // value at midnight therefore selects that whole calendar day, while a value at
                // 15:00 selects the 24 hours that start then.
                builder.Append(" and [AddingTime] >=@AddingTime and [AddingTime]<dateadd(day,1,@AddingTime)");
                parameters.Add(SqlHelper.MakeInParam("@AddingTime", SqlDbType.SmallDateTime, 8, m.AddingTime));
            }
            // With no filters set, builder is empty and an empty condition string is passed to
            // SqlBuilder. The search results are ordered by [SortingValue], whereas GetMember
            // orders by [AutoId].
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_Member", m.ColumnList, builder.ToString(), m.PageSize, m.PageIndex, "[SortingValue]"));
            // ArrayList.ToArray(typeof(SqlParameter)) produces a typed array, which the cast turns
            // into the SqlParameter[] the helper expects.
            SqlParameter[] parametersArr = (SqlParameter[])parameters.ToArray(typeof(SqlParameter));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parametersArr);
        }

        /// <summary>
        /// 禁用会员
        /// </summary>
        /// <param name="m">包含有需要禁用的会员的实体</param>
        /// <returns>受影响的行数</returns>
        public int SuspendMember(Member m)
        {
            builder = new StringBuilder();
            // Blocking and unblocking address the member by AutoId, not by MemberId like the
            // balance methods. Only the IsBanned flag changes.
            builder.Append("Update MisaZo_Member set [IsBanned]=1 where [AutoId]=@AutoId");
            SqlParameter[] parameters =
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,m.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 重启会员
        /// </summary>
        /// <param name="m">包含有需要激活的会员</param>
        /// <returns>受影响的行数</returns>
        public int ReStartMember(Member m)
        {
            builder = new StringBuilder();
            // Sets IsBanned back to 0. A member that was never banned is updated anyway and still
            // counts as one affected row.
            builder.Append("Update MisaZo_Member set [IsBanned]=0 where [AutoId]=@AutoId");
            SqlParameter[] parameters =
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,m.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 会员充值功能
        /// </summary>
        /// <param name="m">用户编号</param>
        /// <param name="rechargeNum">要充入的金额</param>
        /// <returns>受影响的行数</returns>
        public int MemberRecharge(Member m, decimal rechargeNum)
        {
            builder = new StringBuilder();
            // The same @rechargeNum is added to both AccountBalance and TotalConsumingSum in a
            // single statement, so the two columns always grow by the same amount. Recharging 100
            // raises each column by 100.
            builder.Append("Update MisaZo_Member set [AccountBalance]=[AccountBalance]+@rechargeNum,[TotalConsumingSum]=[TotalConsumingSum]+@rechargeNum where [MemberId]=@memberId");
            SqlParameter[] parameters =
            {
               SqlHelper.MakeInParam("@rechargeNum",SqlDbType.Decimal,8,rechargeNum),
               SqlHelper.MakeInParam("@memberId",SqlDbType.NVarChar,50,m.MemberId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 检查会员的帐号和Email
        /// </summary>
        /// <param name="m">实体</param>
        /// <param name="checkEmail">是否检查Email</param>
        /// <returns>查询是否有结果，如果为1，则说明已经存在了，否则没有查询结果</returns>
        public int CheckMember(Member m, bool checkEmail)
        {
            // checkEmail chooses which single column is tested; the two checks are never combined
            // in one call.
            if (checkEmail)
            {
                builder = new StringBuilder();
                // COUNT returns the number of rows with this exact email, so any value above 0
                // means the email is already present.
                builder.Append("select Count(Email) from MisaZo_Member where [Email]=@Email");
                SqlParameter[] parameters =
                {
                    SqlHelper.MakeInParam("@Email",SqlDbType.NVarChar,50,m.Email)
                };
                object intResult = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameters);
                // The unboxing cast relies on COUNT producing an int; a null from the helper
                // becomes 0.
                return intResult == null ? 0 : (int)intResult;
            }
            else
            {
                builder = new StringBuilder();
                // Counts exact matches on MemberId, unlike SearchMember, whose MemberId filter
                // matches a part of the id.
                builder.Append("select Count(MemberId) from MisaZo_Member where [MemberId]=@MemberId");
                SqlParameter[] parameters =
                {
                    SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,50,m.MemberId)
                };
                object intResult = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameters);
                return intResult == null ? 0 : (int)intResult;
            }
        }

        /// <summary>
        /// 获得会员使用的语言
        /// </summary>
        /// <param name="m">实体参数</param>
        /// <returns>返回会员使用的语言</returns>
        public string GetMemberLanguage(Member m)
        {
            builder = new StringBuilder();
            builder.Append("Select [Languages] from misazo_member where [MemberId]=@MemberId");
            SqlParameter[] parameter =
            {
              SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,50,m.MemberId)
            };
            object result = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameter);
            // An unknown member yields an empty string rather than null.
            return result == null ? string.Empty : result.ToString();
        }

        /// <summary>
        /// 用会员的编号和初始余额搜索会员
        /// </summary>
        /// <param name="m">会员实体</param>
        /// <param name="startBalance">起始金额</param>
        /// <param name="endBalance">结束金额</param>
        /// <returns>会员数据集</returns>
        public DataSet GetMemberListByConditions(Member m, decimal startBalance, decimal endBalance)
        {
            // Four query shapes come from two choices: whether a MemberId filter applies, and
            // whether an upper balance bound applies. The returned columns are the same in all
            // four.
            if (m.MemberId.Length == 0)
            {
                // An endBalance of 0 means no upper bound. For example, startBalance 100 with
                // endBalance 0 returns balances of 100 and above, while endBalance 500 limits the
                // result to 100 through 500 inclusive.
                if (endBalance != 0)
                {
                    builder = new StringBuilder();
                    // Both bounds are inclusive. If startBalance is greater than endBalance, no
                    // row can satisfy the condition.
                    builder.Append("Select [AutoId],[FullName],[MemberId],[AccountBalance],[TotalConsumingSum],[PointNum],[AddingTime] from MisaZo_Member where [AccountBalance]>=@StartBalance and [AccountBalance]<=@EndBalance");
                    SqlParameter[] parameters =
                    {
                        SqlHelper.MakeInParam("@StartBalance",SqlDbType.Decimal,8,startBalance),
                        SqlHelper.MakeInParam("@EndBalance",SqlDbType.Decimal,8,endBalance)
                    };
                    return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
                }
                else
                {
                    builder = new StringBuilder();
                    builder.Append("Select [AutoId],[FullName],[MemberId],[AccountBalance],[TotalConsumingSum],[PointNum],[AddingTime] from MisaZo_Member where [AccountBalance]>=@StartBalance");
                    SqlParameter[] parameters =
                    {
                        SqlHelper.MakeInParam("@StartBalance",SqlDbType.Decimal,8,startBalance)
                    };
                    return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
                }
            }
            else
            {
                // A non-empty MemberId adds a contains-match on the id on top of the same balance
                // rules as the branch above.
                if (endBalance != 0)
                {
                    builder = new StringBuilder();
                    builder.Append("Select [AutoId],[FullName],[MemberId],[AccountBalance],[TotalConsumingSum],[PointNum],[AddingTime] from MisaZo_Member where [AccountBalance]>=@StartBalance and [AccountBalance]<=@EndBalance and [MemberId] like '%'+@MemberId+'%'");
                    SqlParameter[] parameters =
                    {
                        SqlHelper.MakeInParam("@StartBalance",SqlDbType.Decimal,8,startBalance),
                        SqlHelper.MakeInParam("@EndBalance",SqlDbType.Decimal,8,endBalance),
                        SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,50,m.MemberId)
                    };
                    return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
                }
                else
                {
                    builder = new StringBuilder();
                    builder.Append("Select [AutoId],[FullName],[MemberId],[AccountBalance],[TotalConsumingSum],[PointNum],[AddingTime] from MisaZo_Member where [AccountBalance]>=@StartBalance and [MemberId] like '%'+@MemberId+'%'");
                    SqlParameter[] parameters =
                    {
                        SqlHelper.MakeInParam("@StartBalance",SqlDbType.Decimal,8,startBalance),
                        SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,50,m.MemberId)
                    };
                    return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
                }
            }
        }

        /// <summary>
        /// 修改会员的密码
        /// </summary>
        /// <param name="UserPwd">包含有会员密码的实体</param>
        /// <param name="MemberId">更改的会员编号</param>
        /// <returns>返回受影响的行数</returns>
        public int EditMemberPwd(string UserPwd, string MemberId)
        {
            builder = new StringBuilder();
            // Stores UserPwd exactly as given, keyed by MemberId. The same value is what
            // SearchUIMember and EditLastLoginTime later compare against the [Password] column.
            builder.Append("update MisaZo_Member set [Password]=@Password where MemberId=@MemberId");
            SqlParameter[] parameters =
            {
                SqlHelper.MakeInParam("@Password",SqlDbType.NVarChar,200,UserPwd),
                SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,100,MemberId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        #endregion

        #region 会员等级

        /// <summary>
        /// 添加会员等级
        /// </summary>
        /// <param name="mr">包含有会员等级的实体</param>
        /// <returns>返回受影响的行数</returns>
        public int AddMemberRank(MemberRank mr)
        {
            builder = new StringBuilder();
            // The column list and the VALUES list below must stay in the same order, because the
            // values are bound by position.
            builder.Append("insert into MisaZo_MemberRank([RankName],[NeedConsumingMoney],[Discount],[RightsList],[AddingTime],[SortingValue],[Remarks],[Languages],[NeedPointsNum]) ");
            builder.Append(" values(@rankname,@needconsumingMoney,@discount,@rightsList,@AddingTime,@SortingValue,@remarks,@Languages,@NeedPointsNum)");
            SqlParameter[] parameters =
            {
                SqlHelper.MakeInParam("@rankname",SqlDbType.NVarChar,50,mr.RankName),
                SqlHelper.MakeInParam("@needconsumingMoney",SqlDbType.Money,8,mr.NeedConsumingMoney),
                SqlHelper.MakeInParam("@discount",SqlDbType.Decimal,9,mr.Discount),
                SqlHelper.MakeInParam("@rightsList",SqlDbType.NText,500,mr.RightsList),
                SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,8,DateTime.Now),
                SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,mr.SortingValue),
                SqlHelper.MakeInParam("@remarks",SqlDbType.NText,8000,mr.Remarks),
                SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,mr.Languages),
                SqlHelper.MakeInParam("@NeedPointsNum",SqlDbType.Int,4,mr.NeedPointsNum)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 编辑会员等级
        /// </summary>
        /// <param name="mr">包含有会员等级的实体</param>
        /// <returns>返回受影响行数</returns>
        public int EditMemberRank(MemberRank mr)
        {
            builder = new StringBuilder();
            // The statement rewrites every editable column, so fields left empty on the entity
            // overwrite the stored values. Languages and AddingTime are not touched.
            builder.Append("update MisaZo_MemberRank set [RankName] = @RankName,");
            builder.Append("[NeedConsumingMoney] = @NeedConsumingMoney,[Discount] = @Discount,[RightsList] = @RightsList,");
            builder.Append("[AlteringTime] = @AlteringTime,[SortingValue] = @SortingValue,");
            builder.Append("[Remarks] = @Remarks,[NeedPointsNum]=@NeedPointsNum where [AutoId] = @AutoId");
            SqlParameter[] parameters =
            {
                SqlHelper.MakeInParam("@RankName",SqlDbType.NVarChar,50,mr.RankName),
                SqlHelper.MakeInParam("@NeedConsumingMoney",SqlDbType.Money,8,mr.NeedConsumingMoney),
                SqlHelper.MakeInParam("@Discount",SqlDbType.Decimal,9,mr.Discount),
                SqlHelper.MakeInParam("@RightsList",SqlDbType.NVarChar,500,mr.RightsList),
                SqlHelper.MakeInParam("@AlteringTime",SqlDbType.SmallDateTime,8,DateTime.Now),
                SqlHelper.MakeInParam("@Sortingvalue",SqlDbType.Int,4,mr.SortingValue),
                SqlHelper.MakeInParam("@Remarks",SqlDbType.NVarChar,200,mr.Remarks),
                SqlHelper.MakeInParam("@NeedPointsNum",SqlDbType.Int,4,mr.NeedPointsNum),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,mr.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 删除会员等级
        /// </summary>
        /// <param name="mr">包含会员等级的实体</param>
        /// <returns>受影响的行数</returns>
        public int DelMemberRank(MemberRank mr)
        {
            builder = new StringBuilder();
            // Deletes only the rank row. Members whose RankId pointed at it then find no discount
            // row in GetRankDiscountByMemberId, which falls back to 100 when the helper returns
            // null.
            builder.Append("delete from MisaZo_memberRank where [AutoId]=@AutoID");
            SqlParameter[] parameters =
            {
                SqlHelper.MakeInParam("@AutoID",SqlDbType.Int,4,mr.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 得到某会员等级的详细
        /// </summary>
        /// <param name="AutoId">号</param>
        /// <returns>包含会员等级的数据集</returns>
        public DataSet GetMemberRank(int AutoId)
        {
            builder = new StringBuilder();
            // Returns the single rank whose AutoId matches, in a DataSet; an unknown id gives a
            // table with no rows.
            builder.Append("select * from MisaZo_MemberRank where [AutoId]=@AutoId");
            SqlParameter[] parameters =
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
            };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        /// <summary>
        /// 得到会员等级信息
        /// </summary>
        /// <param name="mr">包含分页数据的实体</param>
        /// <returns>需要的会员等级数据集</returns>
        public DataSet GetMemberRank(MemberRank mr)
        {
            builder = new StringBuilder();
            // Pages through the ranks ordered by [SortingValue], using the column list and page
            // settings carried by the entity.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_MemberRank", mr.ColumnList, null, mr.PageSize, mr.PageIndex, "[SortingValue]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 检测会员等级信息
        /// </summary>
        /// <param name="mr">实体</param>
        /// <returns>结果记录数</returns>
        public int CheckMemberRank(MemberRank mr)
        {
            builder = new StringBuilder();
            // Counts ranks whose name matches exactly, so a result above 0 means the name is
            // already used.
            builder.Append("select Count(RankName) from MisaZo_MemberRank where RankName=@RankName");
            SqlParameter[] parameters =
            {
                SqlHelper.MakeInParam("@RankName",SqlDbType.NVarChar,50,mr.RankName)
            };
            object intResult = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameters);
            return intResult == null ? 0 : (int)intResult;
        }

        /// <summary>
        /// 搜索会员等级
        /// </summary>
        /// <param name="mr">参数实体</param>
        /// <returns>符合搜索的数据集</returns>
        public DataSet SearchMemberRank(MemberRank mr)
        {
            return null;
        }

        /// <summary>
        /// 根据等级编号获取会员等级名称
        /// </summary>
        /// <param name="mr">实体类</param>
        /// <returns>返回会员等级名称</returns>
        public string GetRankNameByRankId(MemberRank mr)
        {
            builder = new StringBuilder();
            builder.Append("Select [RankName] from MisaZo_MemberRank where [AutoId]=@AutoId");
            SqlParameter[] parameter =
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,mr.AutoId)
            };
            // result defaults to null, and an unknown rank id yields an empty string.
            object result = null;
            result = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameter);
            return result == null ? string.Empty : result.ToString();
        }
        #endregion

        #region 产品类别

        /// <summary>
        /// 添加产品类别
        /// </summary>
        /// <param name="c">包含有产品类别的实体</param>
        /// <returns>受影响的行数</returns>
        public int AddCategory(Category c)
        {
            builder = new StringBuilder();
            // Column order here must match the VALUES list on the next line; Languages is written
            // only on insert.
            builder.Append("insert into MisaZo_Category([CatName],[ParentId],[AddingTime],[SortingValue],[Remarks],[IsPubLished],[SelfAttribute],[Languages])");
            builder.Append("values(@CatName,@ParentId,@AddingTime,@SortingValue,@Remarks,@IsPubLished,@SelfAttribute,@Languages)");
            SqlParameter[] parameters =
            {
                SqlHelper.MakeInParam("@CatName",SqlDbType.NVarChar,50,c.CatName),
                SqlHelper.MakeInParam("@ParentId",SqlDbType.Int,4,c.ParentId),
                SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,4,DateTime.Now),
                SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,c.SortingValue),
                SqlHelper.MakeInParam("@Remarks",SqlDbType.NVarChar,200,c.Remarks),
                SqlHelper.MakeInParam("@IsPubLished",SqlDbType.Bit,2,c.IsPublished),
                SqlHelper.MakeInParam("@SelfAttribute",SqlDbType.NVarChar,500,c.SelfAttribute),
                SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,c.Languages)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 编辑产品类别
        /// </summary>
        /// <param name="c">包含有包含有产品类别的实体</param>
        /// <returns>受影响的行数</returns>
        public int EditCategory(Category c)
        {
            builder = new StringBuilder();
            // Every editable column is overwritten from the entity, keyed by AutoId; Languages and
            // AddingTime keep their stored values.
            builder.Append("update MisaZo_Category Set [CatName]=@CatName,[ParentId]=@ParentId,[AlteringTime]=@AlteringTime,[SortingValue]=@SortingValue,[Remarks]=@Remarks,[IsPubLished]=@IsPubLished,[SelfAttribute]=@SelfAttribute where [AutoId]=@AutoId");
            SqlParameter[] parameters =
            {
                SqlHelper.MakeInParam("@CatName",SqlDbType.NVarChar,50,c.CatName),
                SqlHelper.MakeInParam("@ParentId",SqlDbType.Int,4,c.ParentId),
                SqlHelper.MakeInParam("@AlteringTime",SqlDbType.SmallDateTime,4,DateTime.Now),
                SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,c.SortingValue),
                SqlHelper.MakeInParam("@Remarks",SqlDbType.NVarChar,200,c.Remarks),
                SqlHelper.MakeInParam("@IsPubLished",SqlDbType.Bit,2,c.IsPublished),
                SqlHelper.MakeInParam("@SelfAttribute",SqlDbType.NVarChar,500,c.SelfAttribute),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,c.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 删除产品类别
        /// </summary>
        /// <param name="c">包含有包含有产品类别的实体</param>
        /// <returns>受影响的行数</returns>
        public int DelCategory(Category c)
        {
            builder = new StringBuilder();
            // Removes only the row whose AutoId matches. Rows whose ParentId refers to it are not
            // changed by this statement.
            builder.Append("delete from MisaZo_Category where [AutoId]=@AutoId");
            SqlParameter[] parameters =
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,c.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获得类别分页数据集
        /// </summary>
        public DataSet GetCategory(Category c)
        {
            builder = new StringBuilder();
            // Pages through categories ordered by [SortingValue], using the entity's column list
            // and page settings.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_Category", c.ColumnList, null, c.PageSize, c.PageIndex, "[SortingValue]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 得到所有类别，不分页
        /// </summary>
        /// <returns>包含有类别的数据集</returns>
        public DataSet GetAllCategory()
        {
            // Returns only the AutoId and ParentId of every category, the pairs that give the
            // parent-child links, with no paging.
            return SqlHelper.RunSqlGetDataSet("select [autoid],[ParentId] from misazo_category");
        }

        /// <summary>
        /// 得到所有的特征属性
        /// </summary>
        /// <returns>所有带有特征属性的类别集</returns>
        public DataSet GetAttributedCategory()
        {
            // Keeps only categories whose SelfAttribute has at least one character. LEN ignores
            // trailing spaces and gives NULL for NULL, so values that are all spaces and NULL
            // values are both left out.
            return SqlHelper.RunSqlGetDataSet("select [CatName],[SelfAttribute] from misazo_category where len([SelfAttribute])>0");
        }

        /// <summary>
        /// 增加点击次数
        /// </summary>
        /// <param name="proId">产品编号</param>
        /// <returns>返回受影响的行数</returns>
        public int AddClickNum(int proId)
        {
            builder = new StringBuilder();
            // The increment runs inside the UPDATE on the product table, so two calls each add 1
            // to the stored value. An unknown product id affects 0 rows.
            builder.Append("update misazo_product set clicknum=clicknum+1 where autoid=@autoid");
            SqlParameter[] parameters =
            {
                SqlHelper.MakeInParam("@autoid",SqlDbType.Int,4,proId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 根据产询类字段
        /// </summary>
        /// <param name="AutoId">类别标识</param>
        /// <returns>返回一个包含有一行数据的DataSet</returns>
        public DataSet GetCategoryByAutoId(int AutoId)
        {
            builder = new StringBuilder();
            // Returns every column of the category with this AutoId; an unknown id gives a table
            // with no rows.
            builder.Append("Select * from MisaZo_Category Where [AutoId]=@AutoId");
            SqlParameter[] parameters =
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
            };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }
        #endregion
    }
}
