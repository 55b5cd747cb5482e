/*
 * Stores and reads three kinds of SQL Server rows for the data provider: third-party pay modes,
 * products a member has saved, and member accounts. Every method first replaces the shared builder
 * or sqlBuilder field with new SQL text. It binds values through SqlHelper.MakeInParam and hands
 * text and parameters to a SqlHelper runner, which returns a DataSet, a first-cell value or an
 * affected row count. Writes pass that count straight back, so 0 means no row matched;
 * AddMemberCollection adds -2 for a duplicate. AddMemberCollection calls CheckMemberCollection in
 * the middle of its work, and GetMemberRoler turns a member's ban columns into a yes-or-no answer.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;

using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Data
{
    public partial class SqlServer : IDataProvider
    {
        #region ThirdPartPayMode
        /// <summary>
        /// AlteringTime is always set to the current time, whatever the entity holds. The return
        /// value is the affected row count, which is 0 when the AutoId is not found.
        /// </summary>
        public int EditThirdPartPayMode(ThirdPartPayMode tppm)
        {
            // builder is an instance field that every method replaces. Two calls on the same
            // instance must not run at the same time.
            builder = new StringBuilder();
            // The SET list covers each editable column, and AutoId only picks the row. SqlClient
            // binds parameters by name for text commands, so the array below need not follow this
            // order.
            builder.Append("UPDATE MisaZo_ThirdPartPayMode set ");
            builder.Append("[PayModeName] = @PayModeName,[RelatingInfo] = @RelatingInfo,");
            builder.Append("[LogoPath] = @LogoPath,[SmallLogoPath]=@SmallLogoPath,[AlteringTime] = @AlteringTime,");
            builder.Append("[BackRemarks] = @BackRemarks,[Languages] = @Languages,");
            builder.Append("[IsOpen] = @IsOpen WHERE [AutoId]=@AutoId");
            // Each MakeInParam call takes a name, a type, a size and a value. Every name must
            // match an @ placeholder in the text above, or SQL Server rejects the batch with an
            // undeclared variable.
            SqlParameter[] parms = new SqlParameter[]{
                SqlHelper.MakeInParam("@PayModeName",SqlDbType.NVarChar,50,tppm.PayModeName),
                SqlHelper.MakeInParam("@RelatingInfo",SqlDbType.NText,500,tppm.RelatingInfo),
                SqlHelper.MakeInParam("@LogoPath",SqlDbType.NVarChar,100,tppm.LogoPath),
                SqlHelper.MakeInParam("@SmallLogoPath",SqlDbType.NVarChar,100,tppm.SmallLogoPath),
                SqlHelper.MakeInParam("@AlteringTime",SqlDbType.SmallDateTime,8,DateTime.Now),
                SqlHelper.MakeInParam("@BackRemarks",SqlDbType.NVarChar,200,tppm.BackRemarks),
                SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,tppm.Languages),
                SqlHelper.MakeInParam("@IsOpen",SqlDbType.Bit,2,tppm.IsOpen),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,tppm.AutoId)
            };
            // A result above 1 would mean more than one row shares this AutoId.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// Deletes by AutoId alone and ignores the other fields of tppm. It does not call
        /// CheckTPPMExistsInOrderInfo, so a caller that wants to keep orders pointing at a live pay
        /// mode runs that count first.
        /// </summary>
        public int DelThirdPartPayMode(ThirdPartPayMode tppm)
        {
            builder = new StringBuilder();
            builder.Append("Delete From MisaZo_ThirdPartPayMode where [AutoId]=@AutoId");
            SqlParameter[] parms = new SqlParameter[]{                
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,tppm.AutoId)
            };
            // Returns the affected row count, which is 0 when no row has this AutoId.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }


        /// <summary>
        /// The first table of the result holds the rows with this AutoId, or none when it is
        /// absent. Check Rows.Count before reading Rows[0].
        /// </summary>
        public DataSet GetThirdPartPayMode(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_ThirdPartPayMode where [AutoId]=@AutoId");
            SqlParameter[] parms = new SqlParameter[]{
                    SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
                };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);

        }



        /// <summary>
        /// Returns one page from the whole table, ordered by AutoId, with no filter applied.
        /// </summary>
        public DataSet GetThirdPartPayMode(ThirdPartPayMode tppm)
        {
            builder = new StringBuilder();
            // SqlBuilder receives the table name and the entity's ColumnList, then a null extra
            // condition, then PageSize, PageIndex and the order column. The text it returns is the
            // whole statement and runs without parameters.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_ThirdPartPayMode", tppm.ColumnList, null, tppm.PageSize, tppm.PageIndex, "[AutoId]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// Returns an empty string when no row has this AutoId.
        /// </summary>
        public string GetThirdPartPayModeNameByAutoId(ThirdPartPayMode tppm)
        {
            object val = null;
            builder = new StringBuilder();
            builder.Append("select [PayModeName] from MisaZo_ThirdPartPayMode where [AutoId]=@AutoId");
            SqlParameter[] parms = new SqlParameter[]{
                SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, tppm.AutoId)
            };
            // Only the first column of the first row is read. A missing row gives the null that
            // the next line turns into an empty string.
            val = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parms);
            // A row whose PayModeName is SQL NULL comes back as DBNull rather than null.
            // DBNull.ToString() also gives an empty string, so the caller can't tell that case
            // from a missing row.
            return val == null ? string.Empty : val.ToString();
        }


        /// <summary>
        /// Counts orders that were not paid by card and that reference this pay mode. A nonzero
        /// result means orders still point at it.
        /// </summary>
        public int CheckTPPMExistsInOrderInfo(ThirdPartPayMode tppm)
        {
            builder = new StringBuilder();
            // Card-paid orders are left out, so a pay mode used only by card-paid orders counts as
            // 0. COUNT yields a SQL int, which unboxes straight to int below.
            builder.Append("Select count([autoid]) from misazo_orderinfo where [IsPayByCard]=0 and [PayModeId]=@paymodeid");
            SqlParameter[] parms ={
             SqlHelper.MakeInParam("@paymodeid",SqlDbType.Int,4,tppm.AutoId)               
          };
            object obj = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parms);
            // Returns 0 when the query gives back no value.
            return obj == null ? 0 : (int)obj;
        }


        #endregion

        #region MemberCollection
        /// <summary>
        /// Returns one page of a single member's saved products, ordered by AutoId. PageSize and
        /// PageIndex come from mc.
        /// </summary>
        public DataSet GetMemberCollection(MemberCollection mc)
        {
            builder = new StringBuilder();
            // The extra condition is a fragment that starts with " and " and names @MemberId. The
            // parameter built below gives it its value, so the fragment and the parameter name
            // must stay in step.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_MemberCollection", mc.ColumnList, " and [MemberId]=@MemberId", mc.PageSize, mc.PageIndex, "AutoId"));
            SqlParameter[] parms = new SqlParameter[]{
                SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,50,mc.MemberId)
            };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }

        public int DelMemberCollection(MemberCollection mc)
        {
            builder = new StringBuilder();
            // The MemberId test limits the delete to the member's own rows. An AutoId that belongs
            // to another member matches nothing, and the method returns 0.
            builder.Append("Delete from MisaZo_MemberCollection where [AutoId]=@AutoId and [MemberId]=@MemberId");
            SqlParameter[] parms = new SqlParameter[]{
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,mc.AutoId),
                SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,50,mc.MemberId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// Removes every saved product of one member and returns how many rows were deleted.
        /// </summary>
        public int DelMemberCollectionByMemberId(MemberCollection mc)
        {
            builder = new StringBuilder();
            // Matching on MemberId alone clears every saved product of that member. With no saved
            // products it deletes nothing and returns 0.
            builder.Append("Delete from MisaZo_MemberCollection where [MemberId]=@MemberId");
            SqlParameter[] parms = new SqlParameter[]{
                SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,50,mc.MemberId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// Saves one product for a member and stamps AddingTime with the current time.
        /// </summary>
        public int AddMemberCollection(MemberCollection mc)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_MemberCollection ([ProId] ,[MemberId] ,[AddingTime],");
            builder.Append("[Languages]) values(@ProId,@MemberId,@AddingTime,@Languages)");

            // The parameters are built before the duplicate check. That check writes only into
            // sqlBuilder, so builder still holds this INSERT when it runs below.
            SqlParameter[] parms = new SqlParameter[]{
                SqlHelper.MakeInParam("@ProId",SqlDbType.Int,4,mc.ProId),
                SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,50,mc.MemberId),
                SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,8,DateTime.Now),
                SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,mc.Languages)
            };
            // A product already saved by this member returns -2 and nothing is inserted. Any other
            // result is the affected row count from the insert.
            if (CheckMemberCollection(mc.ProId, mc.MemberId) > 0)
            {
                // A caller tells a duplicate from a normal insert by this -2. An insert of one row
                // gives 1.
                return -2;
            }
            // Returns the affected row count of the INSERT, which is 1 for the single new row.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }


        /// <summary>
        /// Returns how many rows match this product and member pair. A count above zero means the
        /// favourite already exists.
        /// </summary>
        public int CheckMemberCollection(int ProId, string MemberId)
        {
            // This uses the sqlBuilder field rather than builder. The query text is built there,
            // separate from the text AddMemberCollection has already placed in builder.
            sqlBuilder = new StringBuilder();
            // COUNT without GROUP BY always yields exactly one row, so a first cell is present. A
            // result of 0 means the member has not saved this product.
            sqlBuilder.Append("select Count([AutoId]) from MisaZo_MemberCollection where [ProId]=@ProId and [MemberId]=@MemberId");
            SqlParameter[] sparms = new SqlParameter[]{
                SqlHelper.MakeInParam("@ProId",SqlDbType.Int,4,ProId),
                SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,50,MemberId)
            };
            // The count goes through its string form and Util.ConvertToInt instead of a direct
            // unbox.
            return Util.ConvertToInt(SqlHelper.RunParamedSqlGetFirstCellValue(sqlBuilder.ToString(), sparms).ToString());
        }
        #endregion

        #region Member

        /// <summary>
        /// Returns false only while the member is banned and the current time lies inside the ban
        /// window; it returns true when no banned row exists or the ban has run out.
        /// </summary>
        public bool GetMemberRoler(string MemberId)
        {
            builder = new StringBuilder();
            // @IsBanned is bound to true, so the count finds this member only while the banned
            // flag is set. An unbanned or unknown member gives 0 and leads to true.
            builder.Append("select count(*) from MisaZo_Member where [MemberId]=@MemberId and [IsBanned]=@IsBanned");
            SqlParameter[] parms = new SqlParameter[]{
                SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,100,MemberId),
                SqlHelper.MakeInParam("@IsBanned",SqlDbType.Bit,2,true)
            };

            // Counting first keeps the row read below from ever running on an empty table, because
            // Rows[0] would throw there.
            int count = Util.ConvertToInt(SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parms).ToString());

            if (count > 0)
            {
                // The second query repeats the same filter but writes into sqlBuilder. parms is
                // filled with new SqlParameter objects rather than reusing the ones from the
                // count.
                sqlBuilder = new StringBuilder();
                sqlBuilder.Append("select * from MisaZo_Member where [MemberId]=@MemberId and [IsBanned]=@IsBanned");
                parms = new SqlParameter[]{
                    SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,100,MemberId),
                    SqlHelper.MakeInParam("@IsBanned",SqlDbType.Bit,2,true)
                };
                // Only the first row is read. Any further banned rows with this MemberId are
                // ignored.
                DataTable dt = SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), parms).Tables[0];
                // BanTime marks the start of the ban and reaches Util.ConvertToDateTime through
                // its string form.
                DateTime bantime = Util.ConvertToDateTime(dt.Rows[0]["BanTime"].ToString());
                // BanPeriod is read as a number of days. A stored 7 becomes "7.00" and parses to
                // 7.0.
                string bp = dt.Rows[0]["BanPeriod"].ToString() + ".00";
                // With a BanPeriod of 0, the window shrinks to the single instant at BanTime, so
                // the member almost always counts as allowed.
                double banperiod = double.Parse(bp);
                // The window's end is BanTime plus BanPeriod days. With a BanTime of 1 March 10:00
                // and a BanPeriod of 7, the ban lasts until 8 March 10:00.
                DateTime banstarttime = bantime.AddDays(banperiod);
                // banendtime holds the current time, and banstarttime holds the end of the ban.
                // The comparison below uses them in that sense.
                DateTime banendtime = DateTime.Now;
                // Both ends are inclusive. A BanTime later than now also falls outside the window,
                // so that case returns true.
                if (DateTime.Compare(banendtime, bantime) >= 0 && DateTime.Compare(banendtime, banstarttime) <= 0)
                {
                    // With a BanTime of 1 March 10:00, a BanPeriod of 7 and a current time of 5
                    // March, now is after BanTime and before 8 March 10:00, so the member is still
                    // blocked.
                    return false;
                }
                else
                {
                    // In the same example at 9 March, now lies past the end, so true comes back
                    // even though the row still has IsBanned set.
                    return true;
                }
            }
            else
            {
                // No banned row was counted, so the member is allowed.
                return true;
            }
        }

        /// <summary>
        /// A new member always starts with zero logins and zero points, verified and not banned.
        /// AddingTime, AlteringTime and LastLogingTime all take the current time.
        /// </summary>
        public int AddMember(Member m)
        {
            builder = new StringBuilder();
            // The column list and the VALUES list must name the same columns in the same order. A
            // column added to one and not the other makes the INSERT fail or fills the wrong
            // column.
            builder.Append("insert into MisaZo_Member(");
            builder.Append("[MemberId],[FullName],[Password],[PwdHint],[PwdHintAnswer],[Telephone],");
            builder.Append("[CellPhone],[Fax],[Email],[Origin],[Sex],[Address],[BirthDay],[QQ],[Msn],[OtherContactMethod],[CompanyName],");
            builder.Append("[FirmContactMethod],[FirmIntroduction],[AddingTime],[AlteringTime],[LoginNum],[LastLogingTime],[Introduction],[RankId],");
            builder.Append("[PointNum],[AccountBalance],[TotalConsumingSum],[RegIp],[RecommendManId],[IsVerified],[IsBanned],[BanPeriod],[BanTime],[BackRemarks],[Languages]) values(");
            builder.Append("@MemberId,@FullName,@Password,@PwdHint,@PwdHintAnswer,@Telephone,");
            builder.Append("@CellPhone,@Fax,@Email,@Origin,@Sex,@Address,@BirthDay,@QQ,@Msn,@OtherContactMethod,@CompanyName,");
            builder.Append("@FirmContactMethod,@FirmIntroduction,@AddingTime,@AlteringTime,@LoginNum,@LastLogingTime,@Introduction,@RankId,");
            builder.Append("@PointNum,@AccountBalance,@TotalConsumingSum,@RegIp,@RecommendManId,@IsVerified,@IsBanned,@BanPeriod,@BanTime,@BackRemarks,@Languages)");
            // BanPeriod starts at 100 and BanTime at the current time. IsBanned is false, so
            // GetMemberRoler ignores both until EditMember sets IsBanned and writes new ban values
            // from the entity. BirthDay passes through Util.ConvertToDateTime before binding.
            SqlParameter[] parms = new SqlParameter[]{
                SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,50,m.MemberId),
                SqlHelper.MakeInParam("@FullName",SqlDbType.NVarChar,50,m.FullName),
                SqlHelper.MakeInParam("@Password",SqlDbType.NVarChar,50,m.Password),
                SqlHelper.MakeInParam("@PwdHint",SqlDbType.NVarChar,50,m.PwdHint),
                SqlHelper.MakeInParam("@PwdHintAnswer",SqlDbType.NVarChar,50,m.PwdHintAnswer),
                SqlHelper.MakeInParam("@Telephone",SqlDbType.NVarChar,50,m.Telephone),
                SqlHelper.MakeInParam("@CellPhone",SqlDbType.NVarChar,50,m.CellPhone),
                SqlHelper.MakeInParam("@Fax",SqlDbType.NVarChar,50,m.Fax),
                SqlHelper.MakeInParam("@Email",SqlDbType.NVarChar,50,m.Email),
                SqlHelper.MakeInParam("@Origin",SqlDbType.NVarChar,50,m.Origin),
                SqlHelper.MakeInParam("@Sex",SqlDbType.Bit,2,m.Sex),
                SqlHelper.MakeInParam("@Address",SqlDbType.NVarChar,200,m.Address),
                SqlHelper.MakeInParam("@BirthDay",SqlDbType.SmallDateTime,8,Util.ConvertToDateTime(m.BirthDay)),
                SqlHelper.MakeInParam("@QQ",SqlDbType.NVarChar,50,m.QQ),
                SqlHelper.MakeInParam("@Msn",SqlDbType.NVarChar,50,m.Msn),
                SqlHelper.MakeInParam("@OtherContactMethod",SqlDbType.NVarChar,200,m.OtherContactMethod),
                SqlHelper.MakeInParam("@CompanyName",SqlDbType.NVarChar,100,m.CompanyName),
                SqlHelper.MakeInParam("@FirmContactMethod",SqlDbType.NVarChar,100,m.FirmContactMethod),
                SqlHelper.MakeInParam("@FirmIntroduction",SqlDbType.NVarChar,100,m.FirmIntroduction),
                SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,8,DateTime.Now),
                SqlHelper.MakeInParam("@AlteringTime",SqlDbType.SmallDateTime,8,DateTime.Now),
                SqlHelper.MakeInParam("@LastLogingTime",SqlDbType.SmallDateTime,8,DateTime.Now),
                SqlHelper.MakeInParam("@LoginNum",SqlDbType.Int,4,0),
                SqlHelper.MakeInParam("@Introduction",SqlDbType.NVarChar,50,m.Introduction),
                SqlHelper.MakeInParam("@RankId",SqlDbType.NVarChar,50,m.RankId),
                SqlHelper.MakeInParam("@PointNum",SqlDbType.Int,4,0),
                SqlHelper.MakeInParam("@AccountBalance",SqlDbType.Decimal,8,m.AccountBalance),
                SqlHelper.MakeInParam("@TotalConsumingSum",SqlDbType.Decimal,8,m.TotalConsumingSum),
                SqlHelper.MakeInParam("@RegIp",SqlDbType.NVarChar,50,m.RegIp),
                SqlHelper.MakeInParam("@RecommendManId",SqlDbType.NVarChar,50,m.RecommendManId),
                SqlHelper.MakeInParam("@IsVerified",SqlDbType.Bit,2,true), //默认邮箱已验证
                SqlHelper.MakeInParam("@IsBanned",SqlDbType.Bit,2,false),//默认不锁定
                SqlHelper.MakeInParam("@BanPeriod",SqlDbType.Int,4,100),
                SqlHelper.MakeInParam("@BanTime",SqlDbType.SmallDateTime,8,DateTime.Now),
                SqlHelper.MakeInParam("@BackRemarks",SqlDbType.NVarChar,200,m.BackRemarks),
                SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,m.Languages)
            };
            // Returns the affected row count, which is 1 for the new member row.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// Returns the affected row count, which is 0 when no row has this MemberId.
        /// </summary>
        public int UpdateMemberRank(Member m)
        {
            builder = new StringBuilder();
            // Only RankId changes, and AlteringTime is not touched here. Each of the other member
            // edits in this file stamps AlteringTime with the current time.
            builder.Append("Update MisaZo_Member set [RankId]=@RankId where [MemberId]=@MemberId");
            SqlParameter[] parms = new SqlParameter[]{
                SqlHelper.MakeInParam("@RankId",SqlDbType.Int,4,m.RankId),
                SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,50,m.MemberId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// Profile edit keyed by AutoId. Rank, points, balance and ban fields are left untouched
        /// here.
        /// </summary>
        public int EditUIMember(Member m)
        {
            // PassWord is written every time. When the member is not changing it, m must carry the
            // current stored password, or the value in m replaces it.
            builder = new StringBuilder();
            builder.Append("update MisaZo_Member set [PwdHint]=@PwdHint,[FullName]=@FullName,[PassWord]=@PassWord,[PwdHintAnswer]=@PwdHintAnswer,");
            builder.Append("[TelePhone]=@TelePhone,[CellPhone]=@CellPhone,[Fax]=@Fax,[Email]=@Email,[Address]=@Address,[ZipCode]=@ZipCode,[BirthDay]=@BirthDay,");
            builder.Append("[Qq]=@Qq,[Msn]=@Msn,[OtherContactMethod]=@OtherContactMethod,[AlteringTime]=@AlteringTime,Introduction=@Introduction where [AutoId]=@AutoId");
            // ZipCode is written here, but AddMember never sets it. A new member's ZipCode gets a
            // value from this code only once one of the edits runs.
            SqlParameter[] parms = new SqlParameter[]{
                SqlHelper.MakeInParam("@PwdHint",SqlDbType.NVarChar,200,m.PwdHint),
                SqlHelper.MakeInParam("@FullName",SqlDbType.NVarChar,50,m.FullName),
                SqlHelper.MakeInParam("@PassWord",SqlDbType.NVarChar,100,m.Password),
                SqlHelper.MakeInParam("@PwdHintAnswer",SqlDbType.NVarChar,50,m.PwdHintAnswer),
                SqlHelper.MakeInParam("@TelePhone",SqlDbType.NVarChar,20,m.Telephone),
                SqlHelper.MakeInParam("@CellPhone",SqlDbType.NVarChar,20,m.CellPhone),
                SqlHelper.MakeInParam("@Fax",SqlDbType.NVarChar,20,m.Fax),
                SqlHelper.MakeInParam("@Email",SqlDbType.NVarChar,50,m.Email),
                SqlHelper.MakeInParam("@Address",SqlDbType.NVarChar,200,m.Address),
                SqlHelper.MakeInParam("@ZipCode",SqlDbType.NVarChar,20,m.ZipCode),
                SqlHelper.MakeInParam("@BirthDay",SqlDbType.SmallDateTime,8,Util.ConvertToDateTime(m.BirthDay)),
                SqlHelper.MakeInParam("@Qq",SqlDbType.NVarChar,20,m.QQ),
                SqlHelper.MakeInParam("@Msn",SqlDbType.NVarChar,50,m.Msn),
                SqlHelper.MakeInParam("@OtherContactMethod",SqlDbType.NVarChar,100,m.OtherContactMethod),
                SqlHelper.MakeInParam("@AlteringTime",SqlDbType.SmallDateTime,8,DateTime.Now),
                SqlHelper.MakeInParam("@Introduction",SqlDbType.NVarChar,800,m.Introduction),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,m.AutoId)
            };
            // Returns the affected row count, which is 0 when no row has this AutoId.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// Admin edit keyed by AutoId. It sets rank, points, balance and all ban fields, and it
        /// replaces the password with whatever value the entity holds.
        /// </summary>
        public int EditMember(Member m)
        {
            builder = new StringBuilder();
            // Every column in the SET list takes its value from m, so the caller fills m from the
            // current row before changing a field. A PointNum left at 0 in m writes 0 over the
            // stored points.
            builder.Append("update MisaZo_Member set [PassWord]=@PassWord,[AlteringTime]=@AlteringTime,RankId=@RankId,PointNum=@PointNum,AccountBalance=@AccountBalance,");
            builder.Append("[IsVerified]=@IsVerified,[IsBanned]=@IsBanned,[BanPeriod]=@BanPeriod,[BanTime]=@BanTime,[BackRemarks]=@BackRemarks where [AutoId]=@AutoId");
            // Saving IsBanned true, a BanTime of the current time and a BanPeriod of 3 makes
            // GetMemberRoler return false for the next three days, until BanTime plus three days.
            SqlParameter[] parms = new SqlParameter[]{
                SqlHelper.MakeInParam("@PassWord",SqlDbType.NVarChar,100,m.Password),
                SqlHelper.MakeInParam("@AlteringTime",SqlDbType.SmallDateTime,8,DateTime.Now),
                SqlHelper.MakeInParam("@RankId",SqlDbType.Int,4,m.RankId),
                SqlHelper.MakeInParam("@PointNum",SqlDbType.Int,4,m.PointNum),
                SqlHelper.MakeInParam("@AccountBalance",SqlDbType.Money,8,m.AccountBalance),
                SqlHelper.MakeInParam("@IsVerified",SqlDbType.Bit,2,m.IsVerified),
                SqlHelper.MakeInParam("@IsBanned",SqlDbType.Bit,2,m.IsBanned),
                SqlHelper.MakeInParam("@BanPeriod",SqlDbType.Int,4,m.BanPeriod),
                SqlHelper.MakeInParam("@BanTime",SqlDbType.SmallDateTime,4,m.BanTime),
                SqlHelper.MakeInParam("@BackRemarks",SqlDbType.NVarChar,200,m.BackRemarks),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,m.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// Updates only the contact and delivery fields, matching rows by MemberId instead of
        /// AutoId.
        /// </summary>
        public int EditMemberWhenShopping(Member m)
        {
            builder = new StringBuilder();
            // Only name, email, telephone, address and zip code change. The caller needs the
            // member's login id, not the row's AutoId, to make this update.
            builder.Append("update MisaZo_Member set [FullName]=@FullName,[Email]=@Email,[Telephone]=@Telephone,[Address]=@Address,");
            builder.Append("[ZipCode]=@ZipCode,[AlteringTime]=@AlteringTime ");
            builder.Append("where [MemberId]=@MemberId");
            SqlParameter[] parms = new SqlParameter[]{
                SqlHelper.MakeInParam("@FullName",SqlDbType.NVarChar,50,m.FullName),
                SqlHelper.MakeInParam("@Email",SqlDbType.NVarChar,100,m.Email),
                SqlHelper.MakeInParam("@Telephone",SqlDbType.NVarChar,20,m.Telephone),
                SqlHelper.MakeInParam("@Address",SqlDbType.NVarChar,200,m.Address),
                SqlHelper.MakeInParam("@ZipCode",SqlDbType.NVarChar,10,m.ZipCode),
                SqlHelper.MakeInParam("@AlteringTime",SqlDbType.DateTime,8,DateTime.Now),
                SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,50,m.MemberId)
            };
            // Returns the affected row count, which is 0 when no row has this MemberId.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// Removes only the member row and returns the affected row count. Saved products are
        /// removed separately by DelMemberCollectionByMemberId.
        /// </summary>
        public int DelMember(Member m)
        {
            builder = new StringBuilder();
            // Deletes by AutoId, while saved products are keyed by MemberId. A caller that removes
            // both needs the member's MemberId as well as its AutoId.
            builder.Append("delete from MisaZo_Member where [AutoId]=@AutoId");
            SqlParameter[] parms = new SqlParameter[]{
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,m.AutoId)
            };
            // Returns the affected row count, which is 0 when no row has this AutoId.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// The first table of the result holds the member row with this AutoId, or none. Check
        /// Rows.Count before reading Rows[0].
        /// </summary>
        public DataSet GetMember(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_Member where [AutoId]=@AutoId");
            SqlParameter[] parms = new SqlParameter[]{
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
            };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }


        /// <summary>
        /// Full profile edit matched by MemberId. Unlike EditUIMember, it also writes the company
        /// fields and passes BirthDay without converting it.
        /// </summary>
        public int EditUIMemberId(Member m)
        {
            builder = new StringBuilder();
            // Password is overwritten along with the profile, so m must carry the current password
            // when it is not being changed.
            builder.Append("update MisaZo_Member set [FullName]=@FullName,[Password]=@Password,[PwdHint]=@PwdHint,[PwdHintAnswer]=@PwdHintAnswer,");
            builder.Append("[Telephone]=@Telephone,[CellPhone]=@CellPhone,[Fax]=@Fax,[Email]=@Email,[Address]=@Address,[ZipCode]=@ZipCode,[BirthDay]=@BirthDay,");
            builder.Append("[QQ]=@QQ,[Msn]=@Msn,[OtherContactMethod]=@OtherContactMethod,[CompanyName]=@CompanyName,[FirmContactMethod]=@FirmContactMethod,");
            builder.Append("[FirmIntroduction]=@FirmIntroduction,[AlteringTime]=@AlteringTime,[Introduction]=@Introduction where [MemberId]=@MemberId");
            // The WHERE clause matches on MemberId, so this edit works from a login id alone.
            // RankId, PointNum, balance and the ban columns are left as they are.
            SqlParameter[] parms = new SqlParameter[]{
                SqlHelper.MakeInParam("@FullName",SqlDbType.NVarChar,100,m.FullName),
                SqlHelper.MakeInParam("@Password",SqlDbType.NVarChar,200,m.Password),
                SqlHelper.MakeInParam("@PwdHint",SqlDbType.NVarChar,200,m.PwdHint),
                SqlHelper.MakeInParam("@PwdHintAnswer",SqlDbType.NVarChar,200,m.PwdHintAnswer),
                SqlHelper.MakeInParam("@Telephone",SqlDbType.NVarChar,50,m.Telephone),
                SqlHelper.MakeInParam("@CellPhone",SqlDbType.NVarChar,50,m.CellPhone),
                SqlHelper.MakeInParam("@Fax",SqlDbType.NVarChar,50,m.Fax),
                SqlHelper.MakeInParam("@Email",SqlDbType.NVarChar,100,m.Email),
                SqlHelper.MakeInParam("@Address",SqlDbType.NVarChar,500,m.Address),
                SqlHelper.MakeInParam("@ZipCode",SqlDbType.NVarChar,50,m.ZipCode),
                SqlHelper.MakeInParam("@BirthDay",SqlDbType.SmallDateTime,8,m.BirthDay),
                SqlHelper.MakeInParam("@QQ",SqlDbType.NVarChar,15,m.QQ),
                SqlHelper.MakeInParam("@Msn",SqlDbType.NVarChar,100,m.Msn),
                SqlHelper.MakeInParam("@OtherContactMethod",SqlDbType.NVarChar,200,m.OtherContactMethod),
                SqlHelper.MakeInParam("@CompanyName",SqlDbType.NVarChar,100,m.CompanyName),
                SqlHelper.MakeInParam("@FirmContactMethod",SqlDbType.NVarChar,100,m.FirmContactMethod),
                SqlHelper.MakeInParam("@FirmIntroduction",SqlDbType.NVarChar,500,m.FirmIntroduction),
                SqlHelper.MakeInParam("@AlteringTime",SqlDbType.SmallDateTime,8,DateTime.Now),
                SqlHelper.MakeInParam("@Introduction",SqlDbType.NVarChar,500,m.Introduction),
                SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar,100,m.MemberId)
            };
            // Returns the affected row count, which is 0 when no row has this MemberId.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        #endregion
    }
}
