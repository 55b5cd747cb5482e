/*
 * Member and member-rank data access for the Access provider: each method builds one SQL statement
 * against MisaZo_Member or MisaZo_MemberRank and runs it through AccessHelper with OleDb
 * parameters. Every method first replaces the shared builder field (and sqlBuilder in
 * SearchMember) with a new StringBuilder, so text from an earlier call never carries into the next
 * statement. Writes return the helper's affected-row count, scalar lookups read the first cell and
 * map a null result to a fixed default, and list lookups return a DataSet. Login flows through
 * SearchUIMember, which checks credentials, consults GetMemberRoler, then stamps the time through
 * EditLastLoginTime.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using System.Data.OleDb;

using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Data
{
    public partial class Access : IDataProvider
    {
        /// <summary>
        /// 修改会员个人资料(会员)
        /// </summary>
        /// <param name="m">会员实体类</param>
        /// <returns>返回受影响行数</returns>
        public int EditUIMemberId(Member m)
        {
            // Overwrites every listed profile column in one statement, so the caller must fill all
            // of these fields on m (typically from the current row) or they are replaced by
            // whatever m holds; AlteringTime is stamped with DateTime.Now rather than taken from
            // m.
            builder = new StringBuilder();
            builder.Append("update MisaZo_Member set [FullName]=@FullName,[Password]=@Password,[PwdHint]=@PwdHint,[PwdHintAnswer]=@PwdHintAnswer,");
            builder.Append("[Telephone]=@Telephone,[CellPhone]=@CellPhone,[Fax]=@Fax,[Email]=@Email,[Address]=@Address,[ZipCode]=@ZipCode,[BirthDay]=@BirthDay,");
            builder.Append("[QQ]=@QQ,[Msn]=@Msn,[OtherContactMethod]=@OtherContactMethod,[CompanyName]=@CompanyName,[FirmContactMethod]=@FirmContactMethod,");
            builder.Append("[FirmIntroduction]=@FirmIntroduction,[AlteringTime]=@AlteringTime,[Introduction]=@Introduction where [MemberId]=@MemberId");
            // OleDb binds parameters to the "@" placeholders by position, not by name, so this
            // array must follow the order of the placeholders in the statement: nineteen SET
            // values first, then MemberId for the WHERE clause last.
            OleDbParameter[] parameters = 
            {
                AccessHelper.MakeInParam("@FullName", OleDbType.VarChar, 100, m.FullName),
                AccessHelper.MakeInParam("@Password", OleDbType.VarChar, 200, m.Password),
                AccessHelper.MakeInParam("@PwdHint", OleDbType.VarChar, 200, m.PwdHint),
                AccessHelper.MakeInParam("@PwdHintAnswer", OleDbType.VarChar, 200, m.PwdHintAnswer),
                AccessHelper.MakeInParam("@Telephone", OleDbType.VarChar, 50, m.Telephone),
                AccessHelper.MakeInParam("@CellPhone", OleDbType.VarChar, 50, m.CellPhone),
                AccessHelper.MakeInParam("@Fax", OleDbType.VarChar, 50, m.Fax),
                AccessHelper.MakeInParam("@Email", OleDbType.VarChar, 100, m.Email),
                AccessHelper.MakeInParam("@Address", OleDbType.VarChar, 500, m.Address),
                AccessHelper.MakeInParam("@ZipCode", OleDbType.VarChar, 50, m.ZipCode),
                AccessHelper.MakeInParam("@BirthDay", OleDbType.Date, 8, m.BirthDay),
                AccessHelper.MakeInParam("@QQ", OleDbType.VarChar, 15, m.QQ),
                AccessHelper.MakeInParam("@Msn", OleDbType.VarChar, 100, m.Msn),
                AccessHelper.MakeInParam("@OtherContactMethod", OleDbType.VarChar, 200, m.OtherContactMethod),
                AccessHelper.MakeInParam("@CompanyName", OleDbType.VarChar, 100, m.CompanyName),
                AccessHelper.MakeInParam("@FirmContactMethod", OleDbType.VarChar, 100, m.FirmContactMethod),
                AccessHelper.MakeInParam("@FirmIntroduction", OleDbType.VarChar, 500, m.FirmIntroduction),
                AccessHelper.MakeInParam("@AlteringTime", OleDbType.Date, 8, DateTime.Now),
                AccessHelper.MakeInParam("@Introduction", OleDbType.VarChar, 500, m.Introduction),
                AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 100, m.MemberId)
            };
            // Returns the count of rows whose MemberId matched, so 0 means no member was updated.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 设置会员登陆时间
        /// </summary>
        /// <param name="Member">会员Id</param>
        /// <returns>返回受影响行数</returns>
        public int SetLastLoginTime(string Member)
        {
            // Stamps LastLogingTime with the current time by MemberId alone, unlike
            // EditLastLoginTime, which also requires the language and password to match.
            builder = new StringBuilder();
            builder.Append("Update MisaZo_Member set LastLogingTime=@LastLogingTime where MemberId=@MemberId");
            // Order matters for positional binding: the time value fills the SET placeholder and
            // the id fills the WHERE placeholder.
            OleDbParameter[] parameters = 
            {
                AccessHelper.MakeInParam("@LastLogingTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,Member)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 增加会员账户余额(批发商,后台录入)
        /// </summary>
        /// <param name="m">会员实体类</param>
        /// <param name="moneySum">充值金额</param>
        /// <returns>返回受影响行数</returns>
        public int AddMemberBalance(Member m, decimal moneySum)
        {
            // Adds moneySum to the stored balance in SQL rather than reading and rewriting it, so
            // the database does the arithmetic; a negative moneySum lowers the balance, and
            // TotalConsumingSum is left untouched.
            builder = new StringBuilder();
            builder.Append("Update MisaZo_Member set [AccountBalance]=[AccountBalance]+@MoneySum where [MemberId]=@MemberId");
            OleDbParameter[] parameters = 
            {
                AccessHelper.MakeInParam("@MoneySum",OleDbType.Decimal,8,moneySum),
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,m.MemberId)
            };
            // A result of 0 means no row carried this MemberId and the balance did not change.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 增加和扣除会员账户余额而且累计消费额
        /// </summary>
        /// <param name="m">会员实体类</param>
        /// <param name="moneySum">消费金额</param>
        /// <returns>返回受影响行数</returns>
        public int AddMemberBalanceAndConsume(Member m, decimal moneySum)
        {
            // 增账
            if (moneySum > 0)
            {
                // A strictly positive amount is treated as a credit: only the balance grows, and
                // the consumption total is not touched. For example, 50 raises AccountBalance by
                // 50.
                builder = new StringBuilder();
                builder.Append("Update MisaZo_Member set [AccountBalance]=[AccountBalance]+ @MoneySum where [MemberId]=@MemberId");
                OleDbParameter[] parameters = 
                {
                    AccessHelper.MakeInParam("@MoneySum",OleDbType.Decimal,8,moneySum),
                    AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,m.MemberId)
                };
                // Returns the affected-row count of the credit update.
                return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
            }
            // 扣账
            else
            {
                // Zero or a negative amount takes this branch: the signed value is added to the
                // balance and its absolute value to TotalConsumingSum. For example, -30 lowers
                // AccountBalance by 30 and raises TotalConsumingSum by 30; 0 changes neither.
                builder = new StringBuilder();
                builder.Append("Update MisaZo_Member set [AccountBalance]=[AccountBalance]+ @MoneySum ,[TotalConsumingSum]=[TotalConsumingSum]+ @MS where [MemberId]=@MemberId");
                // Three positional parameters in placeholder order: the signed amount for the
                // balance, Math.Abs of it for the consumption total, then the member id.
                OleDbParameter[] parameters = 
                {
                    AccessHelper.MakeInParam("@MoneySum",OleDbType.Decimal,8,moneySum),
                    AccessHelper.MakeInParam("@MS",OleDbType.Decimal,8,Math.Abs(moneySum)),
                    AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,m.MemberId)
                };
                // Returns the affected-row count of the debit update.
                return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
            }
        }

        /// <summary>
        /// 根据会员Id获取会员余额
        /// </summary>
        /// <param name="m">会员实体类</param>
        /// <returns>返回会员余额</returns>
        public decimal GetMemberBalance(Member m)
        {
            // Reads a single AccountBalance cell for the member through the first-cell helper.
            builder = new StringBuilder();
            builder.Append("Select [AccountBalance] from misazo_member where [MemberId]=@memberId");
            OleDbParameter[] parameters = 
            {
                AccessHelper.MakeInParam("@memberId",OleDbType.VarChar,50,m.MemberId)
            };
            // The result is an object that is either null or the stored cell value.
            object objResult = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameters);
            if (objResult != null)
            {
                // A direct cast from object unboxes, so it succeeds only when the boxed value is
                // exactly a decimal.
                return (decimal)objResult;
            }
            else
            {
                // A null result yields a balance of 0.
                return 0;
            }
        }

        /// <summary>
        /// 根据会员Id获取会员信息
        /// </summary>
        /// <param name="m">会员实体类</param>
        /// <returns>返回会员列表</returns>
        public DataSet GetMemberByMemberId(Member m)
        {
            // Returns every column of the matching member rows in a DataSet; the caller reads the
            // table and row it needs.
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_Member where [MemberId]=@MemberId");
            OleDbParameter[] parameters = 
            {
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,m.MemberId)
            };
            // The DataSet comes straight from the helper; an unknown id gives whatever the helper
            // returns for an empty result.
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        /// <summary>
        /// 根据用户Id获取会员折扣
        /// </summary>
        /// <param name="m">会员实体类</param>
        /// <returns>返回会员折扣率</returns>
        public decimal GetRankDiscountByMemberId(Member m)
        {
            // The subquery maps the member's RankId to the rank row's AutoId, so one round trip
            // yields the rank's discount.
            builder = new StringBuilder();
            builder.Append("Select [discount] From MisaZo_MemberRank Where [AutoId]=(Select [RankId] from MisaZo_Member Where [MemberId]=@MemberId)");
            OleDbParameter[] parameters = 
            {
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,m.MemberId)
            };
            // The first cell is the discount of the matched rank, or null.
            object objResult = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameters);
            if (objResult != null)
            {
                // Convert.ToDecimal accepts any numeric boxed type here, unlike the direct cast
                // used in GetMemberBalance.
                return Convert.ToDecimal(objResult);
            }
            else
            {
                // A null result returns 100.
                return 100;
            }
        }

        /// <summary>
        /// 查找会员用户(会员)
        /// </summary>
        /// <param name="m">会员实体类</param>
        /// <returns>返回0表示用户名或密码错误,返回-1表示被禁止</returns>
        public int SearchUIMember(Member m)
        {
            // Counts members whose language, id and password all match; a count above zero means
            // the credentials are accepted for that language.
            builder = new StringBuilder();
            builder.Append("select count(*) from MisaZo_Member where [Languages]=@languages and [MemberId]=@MemberId and [Password]=@Password");
            // Placeholder case differs from the SQL text, but OleDb binds by position, so only the
            // order languages, id, password has to line up with the WHERE clause.
            OleDbParameter[] parameters = 
            {
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,m.Languages),
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,m.MemberId),
                AccessHelper.MakeInParam("@Password",OleDbType.VarChar,50,m.Password)
            };
            // The first cell is turned into text and then into an int through Util.ChangeStrToInt.
            int ReturnValue = Util.ChangeStrToInt(AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameters).ToString());
            // Only a positive count goes on to the role check; 0 is returned as it is.
            if (ReturnValue > 0)
            {
                // When GetMemberRoler returns true for this id, the login time is recorded;
                // otherwise the result becomes -1, which the summary above describes as a banned
                // member.
                if (GetMemberRoler(m.MemberId))
                {
                    EditLastLoginTime(m);
                }
                else
                {
                    ReturnValue = -1;
                }
            }
            // Returns the match count (normally 1), 0 when the credentials did not match, or -1
            // when the role check failed.
            return ReturnValue;
        }

        /// <summary>
        /// 修改会员最后登陆时间(会员)
        /// </summary>
        /// <param name="m">会员实体类</param>
        /// <returns>返回受影响行数</returns>
        public int EditLastLoginTime(Member m)
        {
            // Updates LastLogingTime only for a row that also matches language and password, so
            // this uses the same filter as SearchUIMember, which calls it after a successful
            // check.
            builder = new StringBuilder();
            builder.Append("update MisaZo_Member set LastLogingTime=@LastTime where [Languages]=@languages and [MemberId]=@MemberId and [Password]=@Password");
            // Positional order: the time first, then language, id and password as they appear in
            // the WHERE clause.
            OleDbParameter[] parameters = 
            {
                AccessHelper.MakeInParam("@LastTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,m.Languages),
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,100,m.MemberId),
                AccessHelper.MakeInParam("@Password",OleDbType.VarChar,50,m.Password)
            };
            // Returns the affected-row count; 0 means no row matched all three conditions.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取会员(后台会员管理)
        /// </summary>
        /// <param name="m">会员实体类</param>
        /// <returns>返回会员列表</returns>
        public DataSet GetMember(Member m)
        {
            // Delegates the paged SELECT to AccessHelper.SqlBuilder with no filter, using m's
            // column list, page size and page index, ordered by SortingValue.
            builder = new StringBuilder();
            builder.Append(AccessHelper.SqlBuilder("MisaZo_Member", m.ColumnList, null, m.PageSize, m.PageIndex, "[SortingValue]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 查找会员(后台会员管理)
        /// </summary>
        /// <param name="m">会员实体类</param>
        /// <returns>返回会员列表</returns>
        public DataSet SearchMember(Member m)
        {
            // builder collects the optional filter fragments; sqlBuilder receives the full paged
            // statement built from them.
            builder = new StringBuilder();
            sqlBuilder = new StringBuilder();
            // Parameters are gathered in the same order that their placeholders are appended,
            // which positional binding depends on.
            ArrayList tmp = new ArrayList();
            // Each filter is added only for a non-empty value, and every fragment starts with "
            // and" so the fragments can be joined onto the condition that SqlBuilder produces.
            if (m.MemberId != "")
            {
                // The Access concatenation '%'+@MemberId+'%' gives a contains-match while keeping
                // the search text a parameter.
                builder.Append(" and [MemberId] like '%'+@MemberId+'%'");
                tmp.Add(AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, m.MemberId));
            }
            if (m.FullName != "")
            {
                builder.Append(" and [FullName] like '%'+@FullName+'%'");
                tmp.Add(AccessHelper.MakeInParam("@FullName", OleDbType.VarChar, 50, m.FullName));
            }
            if (m.Email != "")
            {
                builder.Append(" and [Email] like '%'+@Email+'%'");
                tmp.Add(AccessHelper.MakeInParam("@Email", OleDbType.VarChar, 50, m.Email));
            }
            // DateTime.MinValue marks an unset date, so the date filter is skipped for it.
            if (!m.AddingTime.Equals(DateTime.MinValue))
            {
                // Both bounds take the same date: rows from that moment up to the same moment one
                // day later (via dateadd "d", 1). A value at midnight therefore matches that whole
                // calendar day.
                builder.Append(" and [AddingTime] >=@AddingTime and [AddingTime]<dateadd(\"d\",1,@AddingTimeEnd)");
                // Two separate parameters are needed because the value appears in two placeholders
                // and each placeholder consumes one positional parameter.
                tmp.Add(AccessHelper.MakeInParam("@AddingTime", OleDbType.Date, 8, m.AddingTime));
                tmp.Add(AccessHelper.MakeInParam("@AddingTimeEnd", OleDbType.Date, 8, m.AddingTime));
            }
            // The assembled filter string is passed as SqlBuilder's condition together with paging
            // and the SortingValue order.
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_Member", m.ColumnList, builder.ToString(), m.PageSize, m.PageIndex, "[SortingValue]"));
            // ArrayList.ToArray with the element type produces a typed OleDbParameter array; with
            // no filters it is empty.
            OleDbParameter[] parameters = (OleDbParameter[])tmp.ToArray(typeof(OleDbParameter));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parameters);
        }

        /// <summary>
        /// 禁止会员
        /// </summary>
        /// <param name="m">会员实体类</param>
        /// <returns>返回受影响行数</returns>
        public int SuspendMember(Member m)
        {
            // Sets IsBanned to 1 for the row with this AutoId; the numeric key is used here rather
            // than MemberId.
            builder = new StringBuilder();
            builder.Append("Update MisaZo_Member set [IsBanned]=1 where [AutoId]=@AutoId");
            OleDbParameter[] parameters = 
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,m.AutoId)
            };
            // Returns 1 when the row exists, 0 otherwise.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 启用会员
        /// </summary>
        /// <param name="m">会员实体类</param>
        /// <returns>返回受影响行数</returns>
        public int ReStartMember(Member m)
        {
            // Clears IsBanned back to 0 by AutoId, reversing SuspendMember.
            builder = new StringBuilder();
            builder.Append("Update MisaZo_Member set [IsBanned]=0 where [AutoId]=@AutoId");
            OleDbParameter[] parameters = 
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,m.AutoId)
            };
            // Returns the affected-row count.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 给会员账号充值
        /// </summary>
        /// <param name="m">会员实体类</param>
        /// <param name="rechargeNum">充值额度</param>
        /// <returns>返回受影响行数</returns>
        public int MemberRecharge(Member m, decimal rechargeNum)
        {
            // Adds the recharge amount to both AccountBalance and TotalConsumingSum in one
            // statement.
            builder = new StringBuilder();
            builder.Append("Update MisaZo_Member set [AccountBalance]=[AccountBalance]+@rechargeNum,[TotalConsumingSum]=[TotalConsumingSum]+@recharegeNum where [MemberId]=@memberId");
            // The amount is supplied twice because each of the two amount placeholders consumes
            // one positional parameter; the member id comes last for the WHERE clause.
            OleDbParameter[] parameters = 
            {
                AccessHelper.MakeInParam("@recharegeNum",OleDbType.Decimal,8,rechargeNum),
                AccessHelper.MakeInParam("@recharegeNum",OleDbType.Decimal,8,rechargeNum),
                AccessHelper.MakeInParam("@memberId",OleDbType.VarChar,50,m.MemberId)
            };
            // Returns the affected-row count.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 检查会员
        /// </summary>
        /// <param name="m">会员实体类</param>
        /// <param name="checkEmail">是否检查Email</param>
        /// <returns>返回影响行数</returns>
        public int CheckMember(Member m, bool checkEmail)
        {
            // With checkEmail set, only the email is counted and the method returns early;
            // otherwise the MemberId is counted below.
            if (checkEmail)
            {
                builder = new StringBuilder();
                builder.Append("select Count(Email) from MisaZo_Member where [Email]=@Email");
                OleDbParameter[] parameters = 
                {
                    AccessHelper.MakeInParam("@Email",OleDbType.VarChar,50,m.Email)
                };
                // The result is the number of members already holding this email.
                object objResult = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameters);
                if (objResult != null)
                {
                    // The cast unboxes the count, so it succeeds only if the provider returns it
                    // as an int.
                    return (int)objResult;
                }
                else
                {
                    // A null result is treated as zero matches.
                    return 0;
                }
            }
            // Counts existing rows with this MemberId; a positive result means the id is already
            // taken.
            builder = new StringBuilder();
            builder.Append("select Count(MemberId) from MisaZo_Member where [MemberId]=@MemberId");
            OleDbParameter[] parameter = 
            {
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,m.MemberId)
            };
            object objResults = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameter);
            if (objResults != null)
            {
                // The same int unboxing as in the email branch.
                return (int)objResults;
            }
            else
            {
                // A null result is treated as zero matches.
                return 0;
            }
        }

        /// <summary>
        /// 根据会员Id获取会员所用语言
        /// </summary>
        /// <param name="m">会员实体类</param>
        /// <returns>会员所用语言</returns>
        public string GetMemberLanguage(Member m)
        {
            // Reads the member's Languages cell by MemberId.
            builder = new StringBuilder();
            builder.Append("Select [Languages] from misazo_member where [MemberId]=@MemberId");
            OleDbParameter[] parameters = 
            {
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,m.MemberId)
            };
            object objResult = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameters);
            if (objResult != null)
            {
                // Converts the cell to text with ToString.
                return objResult.ToString();
            }
            else
            {
                // A null result yields an empty string.
                return string.Empty;
            }
        }

        /// <summary>
        /// 根据条件返回满足条件的会员列表
        /// </summary>
        /// <param name="m">会员实体类</param>
        /// <param name="startBalance">开始账户余额</param>
        /// <param name="endBalance">截止账户余额</param>
        /// <returns></returns>
        public DataSet GetMemberListByConditions(Member m, decimal startBalance, decimal endBalance)
        {
            // Four query shapes are chosen by two tests: whether a MemberId filter is given
            // (non-empty) and whether endBalance is non-zero. MemberId must not be null here,
            // since Length is read directly.
            if (m.MemberId.Length == 0)
            {
                // An endBalance of 0 means no upper bound. For example, startBalance 100 and
                // endBalance 0 list every member with a balance of at least 100.
                if (endBalance != 0)
                {
                    builder = new StringBuilder();
                    // Both bounds are inclusive, so balances equal to startBalance or endBalance
                    // are listed.
                    builder.Append("Select [AutoId],[FullName],[MemberId],[AccountBalance],[TotalConsumingSum],[PointNum],[AddingTime] from MisaZo_Member where [AccountBalance]>=@StartBalance and [AccountBalance]<=@EndBalance");
                    OleDbParameter[] parameters = 
                    {
                        AccessHelper.MakeInParam("@StartBalance",OleDbType.Decimal,8,startBalance),
                        AccessHelper.MakeInParam("@EndBalance",OleDbType.Decimal,8,endBalance)
                    };
                    // Returns the chosen member columns for all members in the range.
                    return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
                }
                else
                {
                    // Lower bound only.
                    builder = new StringBuilder();
                    builder.Append("Select [AutoId],[FullName],[MemberId],[AccountBalance],[TotalConsumingSum],[PointNum],[AddingTime] from MisaZo_Member where [AccountBalance]>=@StartBalance");
                    OleDbParameter[] parameters = 
                    {
                        AccessHelper.MakeInParam("@StartBalance",OleDbType.Decimal,8,startBalance)
                    };
                    // Returns members at or above startBalance.
                    return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
                }
            }
            else
            {
                // With a MemberId filter, the id is contains-matched in addition to the balance
                // bounds.
                if (endBalance != 0)
                {
                    builder = new StringBuilder();
                    // The placeholder order is start, end, then id, and the parameters below
                    // follow it.
                    builder.Append("Select [AutoId],[FullName],[MemberId],[AccountBalance],[TotalConsumingSum],[PointNum],[AddingTime] from MisaZo_Member where [AccountBalance]>=@StartBalance and [AccountBalance]<=@EndBalance and [MemberId] like '%'+@MemberId+'%'");
                    OleDbParameter[] parameters = 
                    {
                        AccessHelper.MakeInParam("@StartBalance",OleDbType.Decimal,8,startBalance),
                        AccessHelper.MakeInParam("@EndBalance",OleDbType.Decimal,8,endBalance),
                        AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,m.MemberId)
                    };
                    // Returns members in the range whose id contains the given text.
                    return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
                }
                else
                {
                    // Lower bound plus the id contains-match.
                    builder = new StringBuilder();
                    builder.Append("Select [AutoId],[FullName],[MemberId],[AccountBalance],[TotalConsumingSum],[PointNum],[AddingTime] from MisaZo_Member where [AccountBalance]>=@StartBalance and [MemberId] like '%'+@MemberId+'%'");
                    OleDbParameter[] parameters = 
                    {
                        AccessHelper.MakeInParam("@StartBalance",OleDbType.Decimal,8,startBalance),
                        AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,m.MemberId)
                    };
                    // Returns members at or above startBalance whose id contains the given text.
                    return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
                }
            }
        }

        /// <summary>
        /// 修改会员密码
        /// </summary>
        /// <param name="UserPwd">会员密码</param>
        /// <param name="MemberId">会员Id</param>
        /// <returns></returns>
        public int EditMemberPwd(string UserPwd, string MemberId)
        {
            // Replaces the password for one MemberId with UserPwd exactly as passed in; this
            // method does no transformation of it.
            builder = new StringBuilder();
            builder.Append("update MisaZo_Member set [Password]=@Password where MemberId=@MemberId");
            OleDbParameter[] parameters = 
            {
                AccessHelper.MakeInParam("@Password",OleDbType.VarChar,100,UserPwd),
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,100,MemberId)
            };
            // Returns 0 when the id does not exist.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 添加会员等级
        /// </summary>
        /// <param name="mr">会员等级实体类</param>
        /// <returns>返回影响行数</returns>
        public int AddMemberRank(MemberRank mr)
        {
            // Inserts one rank row; AddingTime is stamped with the current time, and every other
            // value comes from mr.
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_MemberRank([RankName],[NeedConsumingMoney],[Discount],[RightsList],[AddingTime],[SortingValue],[Remarks],[Languages],[NeedPointsNum]) values(@rankname,@needconsumingMoney,@discount,@rightsList,@AddingTime,@SortingValue,@remarks,@Languages,@NeedPointsNum)");
            // The values follow the column and placeholder order of the INSERT, which positional
            // binding requires.
            OleDbParameter[] parameters = 
            {
                AccessHelper.MakeInParam("@rankname",OleDbType.VarChar,50,mr.RankName),
                AccessHelper.MakeInParam("@needconsumingMoney",OleDbType.Currency,8,mr.NeedConsumingMoney),
                AccessHelper.MakeInParam("@discount",OleDbType.Decimal,9,mr.Discount),
                AccessHelper.MakeInParam("@RightsList",OleDbType.LongVarChar,500,mr.RightsList),
                AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,0,DateTime.Now),
                AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,mr.SortingValue),
                AccessHelper.MakeInParam("@remarks",OleDbType.LongVarChar,8000,mr.Remarks),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,mr.Languages),
                AccessHelper.MakeInParam("@NeedPointsNum",OleDbType.Integer,4,mr.NeedPointsNum)
            };
            // Returns the affected-row count, 1 for a successful insert.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 修改会员等级
        /// </summary>
        /// <param name="mr">会员等级实体类</param>
        /// <returns>返回受影响行数</returns>
        public int EditMemberRank(MemberRank mr)
        {
            // Updates a rank by AutoId; AlteringTime is stamped with the current time, and
            // Languages and AddingTime are not part of the SET list.
            builder = new StringBuilder();
            builder.Append("update MisaZo_MemberRank set [RankName] = @RankName,");
            builder.Append("[NeedConsumingMoney] = @NeedConsumingMoney,[Discount] = @Discount,[RightsList] = @RightsList,");
            builder.Append("[AlteringTime] = @AlteringTime,[SortingValue] = @SortingValue,");
            builder.Append("[Remarks] = @Remarks,[NeedPointsNum]=@NeedPointsNum where [AutoId] = @AutoId");
            // The order follows the SET list and ends with AutoId for the WHERE clause; name case
            // differences do not matter under positional binding.
            OleDbParameter[] parameters = 
            {
                AccessHelper.MakeInParam("@RankName",OleDbType.VarChar,50,mr.RankName),
                AccessHelper.MakeInParam("@NeedConsumingMoney",OleDbType.Currency,8,mr.NeedConsumingMoney),
                AccessHelper.MakeInParam("@Discount",OleDbType.Decimal,9,mr.Discount),
                AccessHelper.MakeInParam("@RightsList",OleDbType.VarChar,500,mr.RightsList),
                AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@Sortingvalue", OleDbType.Integer,4, mr.SortingValue),
                AccessHelper.MakeInParam("@Remarks",OleDbType.VarChar,200,mr.Remarks),
                AccessHelper.MakeInParam("@NeedPointsNum",OleDbType.Integer,4,mr.NeedPointsNum),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,mr.AutoId),
            };
            // Returns 0 when no rank has this AutoId.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 删除会员等级
        /// </summary>
        /// <param name="mr">会员等级实体类</param>
        /// <returns>返回受影响行数</returns>
        public int DelMemberRank(MemberRank mr)
        {
            // Deletes a rank row by AutoId; the statement itself does not touch members whose
            // RankId points to it.
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_memberRank where [AutoId]=@AutoID");
            OleDbParameter[] parameters = 
            {
                AccessHelper.MakeInParam("@AutoID",OleDbType.Integer,4,mr.AutoId)
            };
            // Returns the number of deleted rows.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取会员等级
        /// </summary>
        /// <param name="AutoId">会员等级自动编号</param>
        /// <returns>返回会员等级</returns>
        public DataSet GetMemberRank(int AutoId)
        {
            // Fetches every column of one rank by its AutoId.
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_MemberRank where [AutoId]=@AutoId");
            OleDbParameter[] parameters = 
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取会员等级(会员后台会员等级)
        /// </summary>
        /// <param name="mr">会员等级实体类</param>
        /// <returns>返回会员等级</returns>
        public DataSet GetMemberRank(MemberRank mr)
        {
            // Overload for paged listing: SqlBuilder builds the page from mr's column list, page
            // size and index with no filter, ordered by SortingValue.
            builder = new StringBuilder();
            builder.Append(AccessHelper.SqlBuilder("MisaZo_MemberRank", mr.ColumnList, null, mr.PageSize, mr.PageIndex, "[SortingValue]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 检查会员等级
        /// </summary>
        /// <param name="mr">会员等级实体类</param>
        /// <returns>返回影响行数</returns>
        public int CheckMemberRank(MemberRank mr)
        {
            // Counts ranks whose RankName equals the given name, for example to detect a duplicate
            // before inserting.
            builder = new StringBuilder();
            builder.Append("select Count(RankName) from MisaZo_MemberRank where RankName=@RankName");
            OleDbParameter[] parameters = 
            {
                AccessHelper.MakeInParam("@RankName",OleDbType.VarChar,50,mr.RankName)
            };
            object objResult = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameters);
            if (objResult != null)
            {
                // The cast unboxes the count as an int.
                return (int)objResult;
            }
            else
            {
                // A null result is treated as zero matches.
                return 0;
            }
        }

        /// <summary>
        /// 搜索会员等级(会员后台会员等级)
        /// </summary>
        /// <param name="mr">会员等级实体类</param>
        /// <returns>返回会员等级</returns>
        public DataSet SearchMemberRank(MemberRank mr)
        {
            // Returns null for any input and runs no query.
            return null;
        }

        /// <summary>
        /// 根据会员等级Id获取会员等级名称
        /// </summary>
        /// <param name="mr">会员等级实体类</param>
        /// <returns>等级名称</returns>
        public string GetRankNameByRankId(MemberRank mr)
        {
            // Looks up a rank's display name by its AutoId.
            builder = new StringBuilder();
            builder.Append("Select [RankName] from MisaZo_MemberRank where [AutoId]=@AutoId");
            OleDbParameter[] parameters = 
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,mr.AutoId)
            };
            // objResult starts as null and is then assigned the first cell from the helper.
            object objResult = null;
            objResult = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameters);
            if (objResult != null)
            {
                // Returns the cell as text.
                return objResult.ToString();
            }
            else
            {
                // A null result gives an empty string instead of a name.
                return string.Empty;
            }
        }
    }
}
