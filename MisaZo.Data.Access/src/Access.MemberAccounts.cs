/*
 * Data access for an Access database over OLE DB, covering third-party payment modes, member
 * favourites and member accounts. Each method writes its SQL into one of two shared StringBuilder
 * fields, `builder` or `sqlBuilder`, and builds a parameter array with AccessHelper.MakeInParam.
 * It then hands both to an AccessHelper runner, which returns an affected-row count, the first
 * cell or a DataSet. Both fields are replaced at the start of each use, so one call's text never
 * leaks into another, but a method that calls another must not share a field with it.
 * AddMemberCollection relies on CheckMemberCollection for its duplicate test. GetMemberRoler reads
 * the ban fields that AddMember and EditMember write.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using MisaZo.Common;
using MisaZo.Entity;

namespace MisaZo.Data
{
	public partial class Access:MisaZo.Data.IDataProvider
    {
        #region 第三方支付方式
        /// <summary>
        /// 获取第三方支付某方式的详细，如支付宝的参数直连
        /// </summary>
        /// <param name="modeName">支付方式的名称</param>
        /// <returns></returns>
        public string GetThirdPayModeDetails(string modeName)
        {
            // Replacing the shared field with a fresh StringBuilder before appending means no SQL
            // text left over from an earlier call on this object ends up in this statement.
            builder = new StringBuilder();
            builder.Append("Select [RelatingInfo] from MisaZo_ThirdPartPayMode where [PayModeName]=@modeName");
            // The OLE DB provider for Access binds parameters by position, not by name, so here
            // and in every array in this class the parameters must appear in the same order as
            // their placeholders in the SQL text.
            OleDbParameter[] parms = new OleDbParameter[] { 
                           AccessHelper.MakeInParam("@modeName",OleDbType.VarChar,50,modeName)
                           };
            object obj = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parms);
            // Only a null result falls through to the empty string. A database NULL in
            // RelatingInfo arrives as DBNull, whose ToString also gives an empty string, so
            // callers see "" in both cases.
            if (obj != null)
                return obj.ToString();
            return "";
        }

        /// <summary>
        /// 第三方支付方式的编辑(Name信息即可)
        /// </summary>
        /// <param name="tppm"></param>
        /// <returns></returns>
        public int EditThirdPartPayMode(ThirdPartPayMode tppm)
        {
            builder = new StringBuilder();
            // All eight columns are overwritten from tppm in one statement, so a caller must fill
            // every listed field, not only the name. AlteringTime is stamped with the server clock
            // rather than taken from tppm.
            builder.Append("UPDATE MisaZo_ThirdPartPayMode set ");
            builder.Append("[PayModeName] = @PayModeName,[RelatingInfo] = @RelatingInfo,");
            builder.Append("[LogoPath] = @LogoPath,[SmallLogoPath]=@SmallLogoPath,[AlteringTime] = @AlteringTime,");
            builder.Append("[BackRemarks] = @BackRemarks,[Languages] = @Languages,");
            builder.Append("[IsOpen] = @IsOpen WHERE [AutoId]=@AutoId");
            OleDbParameter[] parms = new OleDbParameter[]{
                AccessHelper.MakeInParam("@PayModeName",OleDbType.VarChar,50,tppm.PayModeName),
                AccessHelper.MakeInParam("@RelatingInfo",OleDbType.LongVarChar,500,tppm.RelatingInfo),                
                AccessHelper.MakeInParam("@LogoPath",OleDbType.VarChar,100,tppm.LogoPath),
                AccessHelper.MakeInParam("@SmallLogoPath",OleDbType.VarChar,100,tppm.SmallLogoPath),
                AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@BackRemarks",OleDbType.VarChar,200,tppm.BackRemarks),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,tppm.Languages),
                AccessHelper.MakeInParam("@IsOpen",OleDbType.Boolean,2,tppm.IsOpen),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,tppm.AutoId)
            };
            // The affected row count is returned, which is 0 when no row has the given AutoId.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 第三方支付方式的删除
        /// </summary>
        /// <param name="tppm"></param>
        /// <returns></returns>
        public int DelThirdPartPayMode(ThirdPartPayMode tppm)
        {
            builder = new StringBuilder();
            // Deletes by AutoId alone. CheckTPPMExistsInOrderInfo counts the orders that point at
            // the same AutoId, and this statement does not call it.
            builder.Append("Delete From MisaZo_ThirdPartPayMode where [AutoId]=@AutoId");
            OleDbParameter[] parms = new OleDbParameter[]{
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,tppm.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 获取第三方支付方式
        /// </summary>
        /// <param name="AutoId">主键ID</param>
        /// <returns></returns>
        public DataSet GetThirdPartPayMode(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_ThirdPartPayMode where [AutoId]=@AutoId");
            OleDbParameter[] parms = new OleDbParameter[]{
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
            };
            // Returns the rows matching AutoId, or an empty table when none match.
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }

        /// <summary>
        /// 获取第三方支付方式
        /// </summary>
        /// <param name="tppm"></param>
        /// <returns></returns>
        public DataSet GetThirdPartPayMode(ThirdPartPayMode tppm)
        {
            builder = new StringBuilder();
            // Unlike the other queries, this overload gets its whole statement from
            // AccessHelper.SqlBuilder. It passes the table name, tppm's column list, null as the
            // third argument, tppm's page size and page index, and "[AutoId]" last. The text then
            // runs through RunSqlGetDataSet with no parameter array.
            builder.Append(AccessHelper.SqlBuilder(
                "MisaZo_ThirdPartPayMode",
                tppm.ColumnList,
                null,
                tppm.PageSize,
                tppm.PageIndex,
                "[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 根据AutoId（主键ID）获取支付方式的名称。
        /// </summary>
        /// <param name="tppm"></param>
        /// <returns></returns>
        public string GetThirdPartPayModeNameByAutoId(ThirdPartPayMode tppm)
        {
            object obj = null;
            builder = new StringBuilder();
            builder.Append("select [PayModeName] from MisaZo_ThirdPartPayMode where [AutoId]=@AutoId");
            OleDbParameter[] parms = new OleDbParameter[]{
                 AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,tppm.AutoId)
            };
            obj = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parms); 
            // A null lookup result becomes string.Empty, which callers cannot tell apart from a
            // mode stored with an empty name.
            if (obj != null)
                return obj.ToString();
            return string.Empty;
        }

        /// <summary>
        /// Counts orders whose IsPayByCard flag is 0 and whose PayModeId equals tppm.AutoId. A
        /// result of 0 means no such order refers to this mode.
        /// </summary>
        public int CheckTPPMExistsInOrderInfo(ThirdPartPayMode tppm)
        {
            builder = new StringBuilder();
            builder.Append("Select count([autoid]) from misazo_orderinfo where [IsPayByCard]=0 and [PayModeId]=@paymodeid");
            OleDbParameter[] parms = new OleDbParameter[]{
                AccessHelper.MakeInParam("@paymodeid",OleDbType.Integer,4,tppm.AutoId)
            };
            object obj = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parms);
            // A null first cell is reported as 0. Otherwise the boxed value is unboxed straight to
            // int, which only succeeds when the count comes back as a 32-bit integer.
            if (obj != null)
                return (int)obj;
            return 0;
        }
        #endregion

        #region Member

        /// <summary>
        /// Lists a member's favourites with every MisaZo_MemberCollection column plus the product's
        /// small picture path, name and market price, read from the product table for mc.Languages.
        /// Because the tables are joined in the WHERE clause, a favourite whose ProId has no row in
        /// that product table is left out.
        /// </summary>
        public DataSet GetMemberCollection(MemberCollection mc)
        {
            builder = new StringBuilder();
            // The table name is resolved before anything else, so a language code with a rejected
            // character throws ArgumentException before any SQL or parameter is built.
            string productTable = GetProductTableIdentifier(mc.Languages);

            // With Languages "en" the statement selects [MisaZo_Producten].[smallpicpath],
            // [MisaZo_Producten].[ProName] and [MisaZo_Producten].[MarketPrice] from
            // MisaZo_MemberCollection and [MisaZo_Producten], joined on the product's autoid.
            builder.Append("Select MisaZo_MemberCollection.*,");
            builder.Append(productTable);
            builder.Append(".[smallpicpath],");
            builder.Append(productTable);
            builder.Append(".[ProName],");
            builder.Append(productTable);
            builder.Append(".[MarketPrice] from MisaZo_MemberCollection,");
            builder.Append(productTable);
            builder.Append(" where [MemberId]=@MemberId and ");
            builder.Append(productTable);
            builder.Append(".[autoid]=misazo_membercollection.[proid]");

            OleDbParameter[] parms = new OleDbParameter[]{
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,mc.MemberId)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(),parms);
        }

        private static string GetProductTableIdentifier(string languages)
        {
            // The language code becomes part of the table name: "en" gives [MisaZo_Producten],
            // and an empty code gives [MisaZo_Product]. The name cannot be passed as a parameter,
            // so it is bracket-quoted here instead.
            string name = "MisaZo_Product" + languages;
            // Square brackets, dot, exclamation mark, backtick and any control character make the
            // method throw, while every other character passes through. A null languages value
            // concatenates as empty and yields [MisaZo_Product].
            foreach (char c in name)
            {
                if (c == '[' || c == ']' || c == '.' || c == '!' || c == '`' || char.IsControl(c))
                    throw new ArgumentException("Invalid language for product table name.", "languages");
            }
            // Wrapping the name in brackets lets it be spliced directly into the statement text,
            // which GetMemberCollection does four times.
            return "[" + name + "]";
        }

        public int DelMemberCollection(MemberCollection mc)
        {
            builder = new StringBuilder();
            // Deletes a single favourite by its own AutoId, only when it belongs to the member.
            builder.Append("Delete from MisaZo_MemberCollection where [AutoId]=@AutoId and [MemberId]=@MemberId");
            OleDbParameter[] parms = new OleDbParameter[]{
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,mc.AutoId),
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,mc.MemberId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parms);             
        }

        public int DelMemberCollectionByMemberId(MemberCollection mc)
        {
            builder = new StringBuilder();
            // Removes every favourite of the member, whatever the product or language. It returns
            // how many rows were deleted, 0 when there were none.
            builder.Append("Delete from MisaZo_MemberCollection where [MemberId]=@MemberId");
            OleDbParameter[] parms = new OleDbParameter[]{
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,mc.MemberId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        public int AddMemberCollection(MemberCollection mc)
        {
            builder = new StringBuilder();
            // AddingTime is stamped with DateTime.Now. ProId together with MemberId is the pair
            // that CheckMemberCollection matches on.
            builder.Append("insert into MisaZo_MemberCollection ([ProId] ,[MemberId] ,[AddingTime],");
            builder.Append("[Languages]) values(@ProId,@MemberId,@AddingTime,@Languages)");
            OleDbParameter[] parms = new OleDbParameter[]{
                AccessHelper.MakeInParam("@ProId",OleDbType.Integer,4,mc.ProId),
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,mc.MemberId),
                AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,mc.Languages)
            };
            // The insert text and parameters are built first, but nothing runs until this check
            // passes. If the member already has a row for this ProId, the method returns -2
            // without inserting, which callers can tell apart from a row count of 0 or 1. This
            // only works because CheckMemberCollection writes into sqlBuilder: if it reused
            // builder, the next line would run the count query instead of the insert.
            if (CheckMemberCollection(mc.ProId, mc.MemberId) > 0)
                return -2;
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 检查用户是否收藏了该产品
        /// </summary>
        /// <param name="ProId">产品Id</param>
        /// <param name="MemberId">用户Id</param>
        /// <returns>存在记录的数量</returns>
        public int CheckMemberCollection(int ProId, string MemberId)
        {
            // Building into sqlBuilder rather than builder is what lets AddMemberCollection call
            // this method while its insert text is still waiting in builder.
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append("select Count([AutoId]) from MisaZo_MemberCollection where [ProId]=@ProId and [MemberId]=@MemberId");

            OleDbParameter[] parms = new OleDbParameter[]{
                AccessHelper.MakeInParam("@ProId",OleDbType.Integer,4,ProId),
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,MemberId)
            };

            // The first cell goes through ToString and Util.ChangeStrToInt. A count of 2 or more
            // means duplicate favourites already exist, and AddMemberCollection treats every value
            // above 0 the same way.
            return Util.ChangeStrToInt(AccessHelper.RunParamedSqlGetFirstCellValue(sqlBuilder.ToString(), parms).ToString());
        }

        /// <summary>
        /// 资格确定：true表示有资格，false表示没资格
        /// </summary>
        /// <param name="MemberId"></param>
        /// <returns></returns>
        public bool GetMemberRoler(string MemberId)
        {
            // Returns false only while the member is inside an active ban window, and true
            // otherwise, including when no row has that MemberId. A count of rows with IsBanned
            // set comes first to decide whether the ban details need loading at all.
            builder = new StringBuilder();
            builder.Append("select count(*) from MisaZo_Member where [MemberId]=@MemberId and [IsBanned]=@IsBanned");

            OleDbParameter[] parms = new OleDbParameter[]{
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,100,MemberId),
                AccessHelper.MakeInParam("@IsBanned",OleDbType.Boolean,2,true)
            };

            int metCount = Util.ConvertToInt(AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(),parms).ToString());

            // Only a banned member reaches the second query. BanTime and BanPeriod are never read
            // for rows with IsBanned false, so the defaults AddMember writes have no effect until
            // EditMember sets the flag.
            if (metCount > 0)
            {
                // This second query uses sqlBuilder and its own parameter array. Only the first
                // returned row is read.
                sqlBuilder = new StringBuilder();
                sqlBuilder.Append("select * from MisaZo_Member where [MemberId]=@MemberId and [IsBanned]=@IsBanned");

                OleDbParameter[] para = new OleDbParameter[]{
                    AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,100,MemberId),
                    AccessHelper.MakeInParam("@IsBanned",OleDbType.Boolean,2,true)
                };

                DataTable dt = AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), para).Tables[0];

                DateTime banTime = Util.ConvertToDateTime(dt.Rows[0]["BanTime"].ToString());        //被禁用的时间
                // BanPeriod holds whole days, so appending ".00" turns a stored 7 into "7.00", and
                // double.Parse then gives 7.0 days to add to BanTime.
                string banPeriod = dt.Rows[0]["BanPeriod"].ToString() + ".00";                        //禁用的时期
                double period = double.Parse(banPeriod);

                DateTime deadTime = banTime.AddDays(period);                                //截止日期的日期格式

                DateTime nowTime = DateTime.Now;

                // The window is inclusive at both ends. With BanTime T and BanPeriod 7, a check at
                // T plus 3 days is inside and returns false. A check at T plus 8 days, or at any
                // time before T, returns true, so a ban with a future BanTime does not block the
                // member yet.
                if (DateTime.Compare(nowTime, banTime) >= 0 && DateTime.Compare(nowTime, deadTime) <= 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
                return true;
        }

        /// <summary>
        /// 添加新会员
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public int AddMember(Member m)
        {
            // Several columns ignore what m carries. AddingTime, AlteringTime, LastLogingTime and
            // BanTime are stamped with the current time, LoginNum and PointNum start at 0,
            // IsVerified is set true, IsBanned false and BanPeriod 100.
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_Member(");
            builder.Append("[MemberId],[FullName],[Password],[PwdHint],[PwdHintAnswer],[Telephone],");
            builder.Append("[CellPhone],[Fax],[Email],[Origin],[Sex],[Address],[BirthDay],[QQ],[Msn],[OtherContactMethod],[CompanyName],");
            builder.Append("[FirmContactMethod],[FirmIntroduction],[AddingTime],[AlteringTime],[LoginNum],[LastLogingTime],[Introduction],[RankId],");
            builder.Append("[PointNum],[AccountBalance],[TotalConsumingSum],[RegIp],[RecommendManId],[IsVerified],[IsBanned],[BanPeriod],[BanTime],[BackRemarks],[Languages]) values(");
            builder.Append("@MemberId,@FullName,@Password,@PwdHint,@PwdHintAnswer,@Telephone,");
            builder.Append("@CellPhone,@Fax,@Email,@Origin,@Sex,@Address,@BirthDay,@QQ,@Msn,@OtherContactMethod,@CompanyName,");
            builder.Append("@FirmContactMethod,@FirmIntroduction,@AddingTime,@AlteringTime,@LoginNum,@LastLogingTime,@Introduction,@RankId,");
            builder.Append("@PointNum,@AccountBalance,@TotalConsumingSum,@RegIp,@RecommendManId,@IsVerified,@IsBanned,@BanPeriod,@BanTime,@BackRemarks,@Languages)");

            // This long array must follow the column order of the VALUES list exactly, because
            // binding is positional. BirthDay goes through Util.ConvertToDateTime before binding,
            // so m.BirthDay must be in a form that helper converts.
            OleDbParameter[] parms = new OleDbParameter[]{
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,m.MemberId),
                AccessHelper.MakeInParam("@FullName",OleDbType.VarChar,50,m.FullName),
                AccessHelper.MakeInParam("@Password",OleDbType.VarChar,50,m.Password),        
                AccessHelper.MakeInParam("@PwdHint",OleDbType.VarChar,50,m.PwdHint),
                AccessHelper.MakeInParam("@PwdHintAnswer",OleDbType.VarChar,50,m.PwdHintAnswer),
                AccessHelper.MakeInParam("@Telephone",OleDbType.VarChar,50,m.Telephone),
                AccessHelper.MakeInParam("@CellPhone",OleDbType.VarChar,50,m.CellPhone),
                AccessHelper.MakeInParam("@Fax",OleDbType.VarChar,50,m.Fax),
                AccessHelper.MakeInParam("@Email",OleDbType.VarChar,50,m.Email),
                AccessHelper.MakeInParam("@Origin",OleDbType.VarChar,50,m.Origin),
                AccessHelper.MakeInParam("@Sex",OleDbType.Boolean,2,m.Sex),
                AccessHelper.MakeInParam("@Address",OleDbType.VarChar,200,m.Address),
                AccessHelper.MakeInParam("@BirthDay",OleDbType.Date,8,Util.ConvertToDateTime(m.BirthDay)),
                AccessHelper.MakeInParam("@QQ",OleDbType.VarChar,50,m.QQ),
                AccessHelper.MakeInParam("@Msn",OleDbType.VarChar,50,m.Msn),
                AccessHelper.MakeInParam("@OtherContactMethod",OleDbType.VarChar,200,m.OtherContactMethod),
                AccessHelper.MakeInParam("@CompanyName",OleDbType.VarChar,100,m.CompanyName),
                AccessHelper.MakeInParam("@FirmContactMethod",OleDbType.VarChar,100,m.FirmContactMethod),
                AccessHelper.MakeInParam("@FirmIntroduction",OleDbType.VarChar,100,m.FirmIntroduction),
                AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@LoginNum",OleDbType.Integer,4,0),
                AccessHelper.MakeInParam("@LastLogingTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@Introduction",OleDbType.VarChar,50,m.Introduction),
                AccessHelper.MakeInParam("@RankId",OleDbType.VarChar,50,m.RankId),
                AccessHelper.MakeInParam("@PointNum",OleDbType.Integer,4,0),
                AccessHelper.MakeInParam("@AccountBalance",OleDbType.Decimal,8,m.AccountBalance),
                AccessHelper.MakeInParam("@TotalConsumingSum",OleDbType.Decimal,8,m.TotalConsumingSum),
                AccessHelper.MakeInParam("@RegIp",OleDbType.VarChar,50,m.RegIp),
                AccessHelper.MakeInParam("@RecommendManId",OleDbType.VarChar,50,m.RecommendManId),
                AccessHelper.MakeInParam("@IsVerified",OleDbType.Boolean,2,true),
                AccessHelper.MakeInParam("@IsBanned",OleDbType.Boolean,2,false),
                AccessHelper.MakeInParam("@BanPeriod",OleDbType.Integer,4,100),
                AccessHelper.MakeInParam("@BanTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@BackRemarks",OleDbType.VarChar,200,m.BackRemarks),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,m.Languages)
            };

            // Returns the affected row count, which is 1 after a successful insert.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parms);
        }

        /// <summary>
        /// 更新会员等级
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public int UpdateMemberRank(Member m)
        {
            // Matches on MemberId rather than AutoId and changes only RankId, so a rank change
            // leaves AlteringTime as it was.
            builder = new StringBuilder();
            builder.Append("Update MisaZo_Member set [RankId]=@RankId where [MemberId]=@MemberId");

            OleDbParameter[] parms = new OleDbParameter[]{
                AccessHelper.MakeInParam("@RankId",OleDbType.Integer,4,m.RankId),
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,m.MemberId)
            };

            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        /// <summary>
        /// 从前台编辑会员资料（少了很多字段，不包括PointNum，等级等）
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public int EditUIMember(Member m)
        {
            builder = new StringBuilder();
            // Each listed column is overwritten, including PassWord, so the caller must pass the
            // current password and every unchanged value along with the edited ones. Rows are
            // matched by AutoId, and AlteringTime is stamped with the current time.
            builder.Append("update MisaZo_Member set [PwdHint]=@PwdHint,[FullName]=@FullName,[PassWord]=@PassWord,[PwdHintAnswer]=@PwdHintAnswer,[TelePhone]=@TelePhone,[CellPhone]=@CellPhone,[Fax]=@Fax,[Email]=@Email,[Address]=@Address,[ZipCode]=@ZipCode,[BirthDay]=@BirthDay,[Qq]=@Qq,[Msn]=@Msn,[OtherContactMethod]=@OtherContactMethod,[AlteringTime]=@AlteringTime,Introduction=@Introduction where [AutoId]=@AutoId");

            OleDbParameter[] parms = new OleDbParameter[]{
                AccessHelper.MakeInParam("@PwdHint",OleDbType.VarChar,200,m.PwdHint),
                AccessHelper.MakeInParam("@FullName",OleDbType.VarChar,50,m.FullName),
                AccessHelper.MakeInParam("@PassWord",OleDbType.VarChar,100,m.Password),
                AccessHelper.MakeInParam("@PwdHintAnswer",OleDbType.VarChar,50,m.PwdHintAnswer),
                AccessHelper.MakeInParam("@TelePhone",OleDbType.VarChar,20,m.Telephone),
                AccessHelper.MakeInParam("@CellPhone",OleDbType.VarChar,20,m.CellPhone),
                AccessHelper.MakeInParam("@Fax",OleDbType.VarChar,20,m.Fax),
                AccessHelper.MakeInParam("@Email",OleDbType.VarChar,50,m.Email),
                AccessHelper.MakeInParam("@Address",OleDbType.VarChar,200,m.Address),
                AccessHelper.MakeInParam("@ZipCode",OleDbType.VarChar,20,m.ZipCode),
                AccessHelper.MakeInParam("@BirthDay",OleDbType.Date,8,Util.ConvertToDateTime(m.BirthDay)),
                AccessHelper.MakeInParam("@Qq",OleDbType.VarChar,20,m.QQ),
                AccessHelper.MakeInParam("@Msn",OleDbType.VarChar,50,m.Msn),
                AccessHelper.MakeInParam("@OtherContactMethod",OleDbType.VarChar,100,m.OtherContactMethod),                                
                AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@Introduction",OleDbType.VarChar,800,m.Introduction),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,m.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parms);
        }

        /// <summary>
        /// 从后台编辑会员资料
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public int EditMember(Member m)
        {
            builder = new StringBuilder();

            // Writes the administrative fields, including the ban flag, the ban start and the ban
            // length in days that GetMemberRoler reads. The password is overwritten here as well,
            // so it must be supplied even when only ban or balance fields change.
            builder.Append("update MisaZo_Member set [PassWord]=@PassWord,[AlteringTime]=@AlteringTime,RankId=@RankId,PointNum=@PointNum,AccountBalance=@AccountBalance,[IsVerified]=@IsVerified,[IsBanned]=@IsBanned,[BanPeriod]=@BanPeriod,[BanTime]=@BanTime,[BackRemarks]=@BackRemarks where [AutoId]=@AutoId");

            OleDbParameter[] parms = new OleDbParameter[]{
                AccessHelper.MakeInParam("@PassWord",OleDbType.VarChar,100,m.Password),
                AccessHelper.MakeInParam("@AlteringTime",OleDbType.DBDate,20,DateTime.Now),
                AccessHelper.MakeInParam("@RankId",OleDbType.Integer,4,m.RankId),
                AccessHelper.MakeInParam("@PointNum",OleDbType.Integer,4,m.PointNum),
                AccessHelper.MakeInParam("@AccountBalance",OleDbType.Currency,8,m.AccountBalance),
                AccessHelper.MakeInParam("@IsVerified",OleDbType.Boolean,2,m.IsVerified),
                AccessHelper.MakeInParam("@IsBanned",OleDbType.Boolean,2,m.IsBanned),
                AccessHelper.MakeInParam("@BanPeriod",OleDbType.Integer,4,m.BanPeriod),
                AccessHelper.MakeInParam("@BanTime",OleDbType.Date,4,m.BanTime),
                AccessHelper.MakeInParam("@BackRemarks",OleDbType.VarChar,200,m.BackRemarks),                
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,m.AutoId)
            };

            // Returns the affected row count, which is 0 when no member has the given AutoId.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parms);
        }
        /// <summary>
        /// 当购物时更新会员采购后的数据状态。
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public int EditMemberWhenShopping(Member m)
        {
            builder = new StringBuilder();
            // Matches on MemberId and updates only the name, email, phone, address and zip code
            // plus AlteringTime. Rank, points, balance and ban fields are left untouched.
            builder.Append("update MisaZo_Member set [FullName]=@FullName,[Email]=@Email,[Telephone]=@Telephone,[Address]=@Address,");
            builder.Append("[ZipCode]=@ZipCode,[AlteringTime]=@AlteringTime ");
            builder.Append("where [MemberId]=@MemberId");

            OleDbParameter[] parms = new OleDbParameter[]{
                AccessHelper.MakeInParam("@FullName",OleDbType.VarChar,50,m.FullName),
                AccessHelper.MakeInParam("@Email",OleDbType.VarChar,100,m.Email),
                AccessHelper.MakeInParam("@Telephone",OleDbType.VarChar,20,m.Telephone),
                AccessHelper.MakeInParam("@Address",OleDbType.VarChar,200,m.Address),
                AccessHelper.MakeInParam("@ZipCode",OleDbType.VarChar,10,m.ZipCode),              
                AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,8,DateTime.Now),
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,m.MemberId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parms);
        }

        /// <summary>
        /// 删除会员的资料
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public int DelMember(Member m)
        {
            builder = new StringBuilder();
            // Removes only the member row. Favourites in MisaZo_MemberCollection are keyed by
            // MemberId and are deleted separately through DelMemberCollectionByMemberId.
            builder.Append("delete from MisaZo_Member where [AutoId]=@AutoId");

            OleDbParameter[] parms = new OleDbParameter[]{
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,m.AutoId)
            };

            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parms);
        }

        /// <summary>
        /// 获取会员的资料
        /// </summary>
        /// <param name="AutoId"></param>
        /// <returns></returns>
        public DataSet GetMember(int AutoId)
        {
            // Returns the full member row for the AutoId, or an empty table when no member has
            // that key.
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_Member where [AutoId]=@AutoId");

            OleDbParameter[] parms = new OleDbParameter[]{
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
            };

            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(),parms);
        }
        #endregion
	}
}
