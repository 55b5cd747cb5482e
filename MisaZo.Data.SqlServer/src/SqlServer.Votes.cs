/*
 * Data-access methods of the SQL Server provider for email templates, vote items, vote themes,
 * payment modes and IP access settings. Each method writes its SQL into the shared builder field,
 * builds SqlParameter objects through SqlHelper.MakeInParam, and hands both to a SqlHelper run
 * method that returns a row count, a DataSet or a single cell. Paged lists pass a table name, the
 * entity's ColumnList, an optional condition fragment, PageSize, PageIndex and an order column to
 * SqlHelper.SqlBuilder; filtered lists assemble the fragment in builder and the full statement in
 * the second shared field, sqlBuilder. Vote themes are opened through UpdateType, which
 * AddVoteTheme and EditVoteTheme call before they write, and the open-theme readers then look up
 * those rows. SetVoteItemValue reads an item's stored count and writes that value plus one back as
 * a separate statement.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text;
using System.Collections;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Data;

namespace MisaZo.Data
{
    public partial class SqlServer : IDataProvider
    {
        /// <summary>
        /// 删除邮件模板
        /// </summary>
        public int DelEmailTemplate(EmailTemplate et)
        {
            // Only et.AutoId is used, so the other fields of the template do not affect which row
            // is removed; the count the helper returns tells the caller whether a row matched.
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_EmailTemplate where [AutoId]=@AutoId");
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, et.AutoId) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 得到邮件模板信息
        /// </summary>
        public DataSet GetEmailTemplate(int AutoId)
        {
            builder = new StringBuilder();
            // select * returns the columns in table order, so any caller that reads the DataSet by
            // position depends on that layout.
            builder.Append("select * from MisaZo_EmailTemplate where [AutoId]=@AutoId");
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId) };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// 得到邮件模板列表
        /// </summary>
        public DataSet GetEmailTemplate(EmailTemplate et)
        {
            builder = new StringBuilder();
            // No condition fragment is passed, so the whole table is paged with et's ColumnList,
            // PageSize and PageIndex, always ordered by [AutoId].
            builder.Append(SqlHelper.SqlBuilder("MisaZo_EmailTemplate", et.ColumnList, null, et.PageSize, et.PageIndex, "[AutoId]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 查询邮件模板列表
        /// </summary>
        public DataSet SearchEmailTemplate(EmailTemplate et)
        {
            return null;
        }

        /// <summary>
        /// 添加投票选项
        /// </summary>
        public int AddVoteItem(VoteItem vi)
        {
            builder = new StringBuilder();
            // AutoId is not in the column list and is left to the table to assign; VotingNum comes
            // from vi, so a new item can start at any count the caller gives.
            builder.Append("insert into MisaZo_VoteItem([ThemeId],[ItemContent],[VotingNum],[SortingValue],[Languages])");
            builder.Append("values(@ThemeId,@ItemContent,@VotingNum,@SortingValue,@Languages)");
            SqlParameter[] para = {
				SqlHelper.MakeInParam("@ThemeId",SqlDbType.Int,4,vi.ThemeId),
				SqlHelper.MakeInParam("@ItemContent",SqlDbType.NVarChar,100,vi.ItemContent),
				SqlHelper.MakeInParam("@VotingNum",SqlDbType.Int,4,vi.VotingNum),
				SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,vi.SortingValue),
                SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,vi.Languages)
			};
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);

        }

        /// <summary>
        /// 编辑投票选项
        /// </summary>
        public int EditVoteItem(VoteItem vi)
        {
            builder = new StringBuilder();
            // All five data columns are overwritten, VotingNum included, so an edit made from a
            // copy loaded earlier replaces any votes counted since that copy was read.
            builder.Append("update MisaZo_VoteItem set [ThemeId]=@ThemeId,[ItemContent]=@ItemContent,[VotingNum]=@VotingNum,[SortingValue]=@SortingValue,[Languages]=@Languages where [AutoId]=@AutoId");
            SqlParameter[] para ={
				SqlHelper.MakeInParam("@ThemeId",SqlDbType.Int,4,vi.ThemeId),
				SqlHelper.MakeInParam("@ItemContent",SqlDbType.NVarChar,100,vi.ItemContent),
				SqlHelper.MakeInParam("@VotingNum",SqlDbType.Int,4,vi.VotingNum),
				SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,vi.SortingValue),
                SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,vi.Languages),
				SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,vi.AutoId)
			};
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);

        }
        /// <summary>
        /// 删除投票选项
        /// </summary>
        public int DelVoteItem(VoteItem vi)
        {
            builder = new StringBuilder();
            // Only the item row is deleted; the theme it belongs to is not changed.
            builder.Append("delete from MisaZo_VoteItem where [AutoId]=@AutoId");
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, vi.AutoId) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// 得到投票选项信息
        /// </summary>
        public DataSet GetVoteItem(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_VoteItem where [AutoId]=@AutoId");
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId) };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }
        /// <summary>
        /// 查询投票选项数据列表
        /// </summary>
        public DataSet GetVoteItem(VoteItem vi)
        {
            builder = new StringBuilder();
            // Unlike the other list methods, which fix their order column, this one takes the
            // order text from vi.SortingName and passes it to SqlBuilder as SQL text, not as a
            // parameter.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_VoteItem", vi.ColumnList, null, vi.PageSize, vi.PageIndex, vi.SortingName));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// 根据ThemeId查询投票选项数据列表
        /// </summary>
        public DataSet GetVoteItemByThemeId(VoteItem vi)
        {
            builder = new StringBuilder();
            // The fragment refers to @ThemeId, which is bound through para below; it starts with
            // "and", as do the other condition fragments handed to SqlBuilder in this class.
            builder.Append("and [ThemeId]=@ThemeId");
            SqlParameter[] para = { SqlHelper.MakeInParam("@ThemeId", SqlDbType.Int, 4, vi.ThemeId) };
            // builder already holds the condition, so the full statement goes into the second
            // shared field instead of overwriting it.
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_VoteItem", vi.ColumnList, builder.ToString(), vi.PageSize, vi.PageIndex, "[AutoId]"));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), para);

        }
        /// <summary>
        /// 增加投票选项的投票数量
        /// </summary>
        public int SetVoteItemValue(int AutoId)
        {
            // If no item has this AutoId, Rows[0] throws before any update runs.
            DataTable dt = GetVoteItem(AutoId).Tables[0];
            // The count is read by position as the fourth column of select *, so this depends on
            // the table's column order; a stored value of 7 becomes votenum 8.
            int votenum = Util.ChangeStrToInt(dt.Rows[0][3].ToString()) + 1;
            builder = new StringBuilder();
            // The new total is written as an absolute value computed above, not as [VotingNum]+1
            // in SQL, so the result rests on the value that was read.
            builder.Append("update MisaZo_VoteItem set [VotingNum] = @VotingNum where [AutoId]=@AutoId");
            SqlParameter[] para ={
				SqlHelper.MakeInParam("@VotingNum",SqlDbType.Int,4,votenum),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
			};
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }


        /// <summary>
        /// 查询投票选项
        /// </summary>
        public DataSet SearchVoteItem(VoteItem vi)
        {
            return null;
        }

        /// <summary>
        /// 添加投票主题
        /// </summary>
        public int AddVoteTheme(VoteTheme vt)
        {
            // Adding an open theme first closes every existing theme of its language through
            // UpdateType, so at most one theme per language stays open. An update that touches no rows, for example because the
            // table is still empty, still lets the insert go ahead; only a negative result returns -1.
            if (UpdateType(vt.ThemeOpen) >= 0)
            {
                builder = new StringBuilder();
                // The statement sets no AutoId or AlteringTime; AddingTime below comes from the
                // web server's DateTime.Now, not from vt.
                builder.Append("insert into MisaZo_VoteTheme([ThemeContent],[ThemeOpen],[AddingTime],[SortingValue],[Languages])");
                builder.Append(" values(@ThemeContent,@ThemeOpen,@AddingTime,@SortingValue,@Languages)");
                SqlParameter[] para = {
				        SqlHelper.MakeInParam("@ThemeContent",SqlDbType.NVarChar,100,vt.ThemeContent),
				        SqlHelper.MakeInParam("@ThemeOpen",SqlDbType.Bit,2,vt.ThemeOpen),
				        SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,4,DateTime.Now),
				        SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,vt.SortingValue),
                        SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,vt.Languages)
			    };
                return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
            }
            return -1;
        }
        /// <summary>
        /// 更新类型值
        /// </summary>
        public int UpdateType(bool? Type)
        {
            SqlParameter[] para;
            // Only an explicit true resets themes; false or null skips the update and returns 1,
            // which lets AddVoteTheme and EditVoteTheme go ahead.
            if (Type == true && Type != null)
            {
                builder = new StringBuilder();
                // This statement resets ThemeOpen on every row of the operator's current language,
                // the row about to be edited included. The caller then writes its own ThemeOpen
                // value back.
                builder.Append("Update MisaZo_VoteTheme set [ThemeOpen]=@Type where [Languages]=@Languages");
                para = new SqlParameter[2];
                // The value bound is always false whatever Type holds, so every matching row is
                // closed before the caller writes its own ThemeOpen.
                para[0] = SqlHelper.MakeInParam("@Type", SqlDbType.Bit, 2, false);
                // The language comes from the operator's cookie, not from the theme being saved,
                // so adding a theme whose Languages differs from the operator's current language
                // closes the open themes of the operator's language instead.
                para[1] = SqlHelper.MakeInParam("@Languages", SqlDbType.NVarChar, 20, MisaZoCookie.ReadOperatorCurrLanguage());
                // The affected-row count is passed back as is; zero, for a language with no themes
                // yet, still satisfies the callers' >= 0 test.
                return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
            }
            return 1;
        }
        /// <summary>
        /// 编辑投票主题
        /// </summary>
        public int EditVoteTheme(VoteTheme vt)
        {
            // Editing follows the same rule as adding: making a theme open first closes all
            // themes of the operator's current language. Only a negative result skips the edit
            // and returns -1.
            if (UpdateType(vt.ThemeOpen) >= 0)
            {
                builder = new StringBuilder();
                // Languages and AddingTime are not in the set list and keep their stored values;
                // AlteringTime is set to the current server time.
                builder.Append("update MisaZo_VoteTheme set [ThemeContent]=@ThemeContent,[ThemeOpen]=@ThemeOpen,[AlteringTime]=@AlteringTime,[SortingValue]=@SortingValue where [AutoId]=@AutoId");
                SqlParameter[] para ={
				        SqlHelper.MakeInParam("@ThemeContent",SqlDbType.NVarChar,100,vt.ThemeContent),
				        SqlHelper.MakeInParam("@ThemeOpen",SqlDbType.Bit,2,vt.ThemeOpen),
				        SqlHelper.MakeInParam("@AlteringTime",SqlDbType.SmallDateTime,4,DateTime.Now),
				        SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,vt.SortingValue),
				        SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,vt.AutoId)
			        };
                return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
            }
            return -1;
        }
        /// <summary>
        /// 删除投票主题
        /// </summary>
        public int DelVoteTheme(VoteTheme vt)
        {
            builder = new StringBuilder();
            // Vote items whose ThemeId points at this theme are not deleted here; GetVoteOpenTheme
            // joins on ThemeId and no longer returns them once the theme row is gone.
            builder.Append("delete from MisaZo_VoteTheme where [AutoId]=@AutoId");
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, vt.AutoId) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// 得到投票主题信息
        /// </summary>
        public DataSet GetVoteTheme(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_VoteTheme where [AutoId]=@AutoId");
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId) };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }
        /// <summary>
        /// 得到投票主题列表
        /// </summary>
        public DataSet GetVoteTheme(VoteTheme vt)
        {
            builder = new StringBuilder();
            // No language or open-state condition is given, so themes of every language are
            // listed, ordered by [SortingValue].
            builder.Append(SqlHelper.SqlBuilder("MisaZo_VoteTheme", vt.ColumnList, null, vt.PageSize, vt.PageIndex, "[SortingValue]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// 查询投票主题列表
        /// </summary>
        public DataSet SearchVoteTheme(VoteTheme vt)
        {
            return null;
        }
        /// <summary>
        /// 得到开放主题
        /// </summary>
        public DataSet GetVoteOpenTheme()
        {
            builder = new StringBuilder();
            // The comma-separated tables with the AutoId = ThemeId test form an inner join: the
            // query returns one row per item of each open theme in the operator's language,
            // repeats the theme columns on every row, and returns nothing for an open theme that
            // has no items.
            builder.Append("select MisaZo_VoteTheme.[ThemeContent] as  themecontent,MisaZo_VoteTheme.[ThemeOpen] as themeopen,");
            builder.Append("MisaZo_VoteItem.[AutoId] as autoid,MisaZo_VoteItem.[ThemeId] as themeid,MisaZo_VoteItem.[ItemContent] as itemcontent,");
            builder.Append("MisaZo_VoteItem.[VotingNum] as votingnum,MisaZo_VoteItem.[SortingValue] as sortingvalue from MisaZo_VoteTheme,MisaZo_VoteItem ");
            // The lower-case aliases set the column names callers read from the result, instead of
            // the table's own names.
            builder.Append("where MisaZo_VoteTheme.[Languages]=@Languages and MisaZo_VoteTheme.[ThemeOpen]=@ThemeOpne and MisaZo_VoteTheme.[AutoId]=MisaZo_VoteItem.[ThemeId]");
            SqlParameter[] para = {
                SqlHelper.MakeInParam("@Languages",SqlDbType.VarChar,20,MisaZoCookie.ReadOperatorCurrLanguage()),
                SqlHelper.MakeInParam("ThemeOpne",SqlDbType.Bit,2,true)
            };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }
        /// <summary>
        /// 查询开放主题数据列表
        /// </summary>
        public DataSet GetVoteOpenTheme(VoteTheme vt)
        {
            builder = new StringBuilder();
            SqlParameter[] para ={
                SqlHelper.MakeInParam("@ThemeOpen",SqlDbType.Bit,2,true)
			};
            // Unlike the parameterless overload, this adds no language condition, so open themes
            // of every language are paged together, ordered by [SortingValue].
            builder.Append(SqlHelper.SqlBuilder("MisaZo_VoteTheme", vt.ColumnList, "and [ThemeOpen]=@ThemeOpen", vt.PageSize, vt.PageIndex, "[SortingValue]"));
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }
        /// <summary>
        /// 得到开放主题的id
        /// </summary>
        public int GetVoteOpenThemeId()
        {
            builder = new StringBuilder();
            // No language condition and no ORDER BY are used; since UpdateType keeps at most one
            // open theme per operator language, several rows can match, and the first cell is
            // whichever row the server returns first.
            builder.Append("select [AutoId] from MisaZo_VoteTheme where [ThemeOpen]=@ThemeOpen");
            SqlParameter[] para = 
            {
                SqlHelper.MakeInParam("@ThemeOpen",SqlDbType.Bit,2,true)
            };
            object themeId = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para);
            // A null cell gives 0, so callers can treat 0 as no open theme; other values are
            // converted from their text form by Util.ChangeStrToInt.
            return themeId == null ? 0 : Util.ChangeStrToInt(themeId.ToString());
        }
        #region Payment Method
        /// <summary>
        /// 添加支付方式
        /// </summary>
        public int AddPaymentMode(PaymentMode pm)
        {
            builder = new StringBuilder();
            // The insert sets no AutoId or AlteringTime; AddingTime is the server's current time
            // rather than a value from pm.
            builder.Append("insert into MisaZo_PayMentMode([PaymentModeName],[SortingValue],[PaymentModeDetails],");
            builder.Append("[BackRemarks],[AddingTime],[IsOpen],[Languages],[AccountId],[Payee],[BankName],[BankLogo],[SmallBankLogo])");
            builder.Append("values(");
            builder.Append("@PaymentModeName,@SortingValue,@PaymentModeDetails,@BackRemarks,@AddingTime,@IsOpen,@Languages,");
            builder.Append("@AccountId,@Payee,@BankName,@BankLogo,@SmallBankLogo)");
            SqlParameter[] para ={
				    SqlHelper.MakeInParam("@PaymentModeName",SqlDbType.NVarChar,50,pm.PaymentModeName),
				    SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,pm.SortingValue),
				    SqlHelper.MakeInParam("@PaymentModeDetails",SqlDbType.NVarChar,500,pm.PaymentModeDetails),
				    SqlHelper.MakeInParam("@BackRemarks",SqlDbType.NVarChar,200,pm.BackRemarks),
				    SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,0,DateTime.Now),
				    SqlHelper.MakeInParam("@IsOpen",SqlDbType.Bit,2,pm.IsOpen),
				    SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,pm.Languages),
				    SqlHelper.MakeInParam("@AccountId",SqlDbType.NVarChar,50,pm.AccountId),
				    SqlHelper.MakeInParam("@Payee",SqlDbType.NVarChar,50,pm.Payee),
				    SqlHelper.MakeInParam("@BankName",SqlDbType.NVarChar,50,pm.BankName),
				    SqlHelper.MakeInParam("@BankLogo",SqlDbType.NVarChar,100,pm.BankLogo),
				    SqlHelper.MakeInParam("@SmallBankLogo",SqlDbType.NVarChar,100,pm.SmallBankLogo)
			    };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 编辑支付方式
        /// </summary>
        public int EditPaymentMode(PaymentMode pm)
        {
            builder = new StringBuilder();
            // Languages and AddingTime are left out of the set list and keep their stored values,
            // while AlteringTime is set to now.
            builder.Append("update MisaZo_PayMentMode set [PaymentModeName]=@PaymentModeName,[SortingValue]=@SortingValue,");
            builder.Append("[PaymentModeDetails]=@PaymentModeDetails,[BackRemarks]=@BackRemarks,");
            builder.Append("[AlteringTime]=@AlteringTime,[IsOpen]=@IsOpen,[AccountId]=@AccountId,[Payee]=@Payee,");
            builder.Append("[BankName]=@BankName,[BankLogo]=@BankLogo,[SmallBankLogo]=@SmallBankLogo ");
            builder.Append("where [AutoId]=@AutoId");
            SqlParameter[] para ={
				    SqlHelper.MakeInParam("@PaymentModeName",SqlDbType.NVarChar,50,pm.PaymentModeName),
				    SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,pm.SortingValue),
				    SqlHelper.MakeInParam("@PaymentModeDetails",SqlDbType.NVarChar,500,pm.PaymentModeDetails),
				    SqlHelper.MakeInParam("@BackRemarks",SqlDbType.NVarChar,200,pm.BackRemarks),
				    SqlHelper.MakeInParam("@AlteringTime",SqlDbType.SmallDateTime,0,DateTime.Now),
				    SqlHelper.MakeInParam("@IsOpen",SqlDbType.Bit,2,pm.IsOpen),
				    SqlHelper.MakeInParam("@AccountId",SqlDbType.NVarChar,50,pm.AccountId),
				    SqlHelper.MakeInParam("@Payee",SqlDbType.NVarChar,50,pm.Payee),
				    SqlHelper.MakeInParam("@BankName",SqlDbType.NVarChar,50,pm.BankName),
				    SqlHelper.MakeInParam("@BankLogo",SqlDbType.NVarChar,100,pm.BankLogo),
				    SqlHelper.MakeInParam("@SmallBankLogo",SqlDbType.NVarChar,100,pm.SmallBankLogo),
				    SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,pm.AutoId)
			    };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 删除支付方式
        /// </summary>
        public int DelPaymentMode(PaymentMode pm)
        {
            builder = new StringBuilder();
            // The row is deleted whether or not orders refer to it; CheckPMExistsInOrderInfo is a
            // separate call this method does not make.
            builder.Append("delete from MisaZo_PaymentMode where [AutoId]=@AutoId");
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, pm.AutoId) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 得到支付方式信息
        /// </summary>
        public DataSet GetPaymentMode(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_PaymentMode where [AutoId]=@AutoId");
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId) };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }
        /// <summary>
        /// 得到支付方式列表
        /// </summary>
        public DataSet GetPaymentMode(PaymentMode pm)
        {
            builder = new StringBuilder();
            builder.Append(SqlHelper.SqlBuilder("MisaZo_PaymentMode", pm.ColumnList, null, pm.PageSize, pm.PageIndex, "[SortingValue]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 查询支付方式列表
        /// </summary>
        public DataSet SearchPaymentMode(PaymentMode pm)
        {
            return null;
        }
        /// <summary>
        /// 通过支付方式AutoId得到支付方式名称
        /// </summary>
        public string GetPayModeNameByAutoId(PaymentMode pm)
        {
            builder = new StringBuilder();
            builder.Append("Select [PaymentModeName] from misazo_PaymentMode where [AutoId]=@AutoId");
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, pm.AutoId) };
            object obj = null;
            obj = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para);

            // A null cell becomes string.Empty, so a missing row and an empty name give the same
            // result.
            return obj == null ? string.Empty : obj.ToString();
        }


        #endregion
        #region 验证支付方式是否已经存在于订单表中

        public int CheckPMExistsInOrderInfo(PaymentMode pm)
        {
            builder = new StringBuilder();
            // Only orders with [IsPayByCard]=1 are counted; orders that use the same PayModeId
            // with a different IsPayByCard value do not add to the result.
            builder.Append("Select count([autoid]) from misazo_orderinfo where [IsPayByCard]=1 and [PayModeId]=@paymodeid");
            SqlParameter[] para = { SqlHelper.MakeInParam("@paymodeid", SqlDbType.Int, 4, pm.AutoId) };
            object obj = null;
            obj = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para);
            // COUNT yields an int, so the unboxing cast matches the cell's type; a null cell gives
            // 0.
            return obj == null ? 0 : (int)(obj);
        }

        #endregion

        #region Ip Access Config

        /// <summary>
        /// 添加 Ip 关联设置
        /// </summary>
        public int AddIPAccessConfig(IPAccessConfig iac)
        {
            builder = new StringBuilder();
            // The shield window, reason and language are stored exactly as given in iac; AutoId is
            // left to the table.
            builder.Append("insert into MisaZo_IPAccessConfig([IpToShield],[IsShielded],[ShieldStartTime],[ShieldEndTime],[ShieldReason],[Languages])");
            builder.Append("values(@IpToShield,@IsShielded,@ShieldStartTime,@ShieldEndTime,@ShieldReason,@Languages)");
            SqlParameter[] para ={
				    SqlHelper.MakeInParam("@IpToShield",SqlDbType.NVarChar,20,iac.IpToShield),
				    SqlHelper.MakeInParam("@IsShielded",SqlDbType.Bit,2,iac.IsShielded),
				    SqlHelper.MakeInParam("@ShieldStartTime",SqlDbType.SmallDateTime,4,iac.ShieldStartTime),
				    SqlHelper.MakeInParam("@ShieldEndTime",SqlDbType.SmallDateTime,4,iac.ShieldEndTime),
				    SqlHelper.MakeInParam("@ShieldReason",SqlDbType.NVarChar,50,iac.ShieldReason),
                    SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,iac.Languages)
			    };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// 编辑 Ip 关联设置
        /// </summary>
        public int EditIPAccessConfig(IPAccessConfig iac)
        {
            builder = new StringBuilder();
            // Unlike the vote theme and payment mode edits, this update also overwrites
            // [Languages].
            builder.Append("update MisaZo_IPAccessConfig Set [IpToShield]=@IpToShield,");
            builder.Append("[IsShielded]=@IsShielded,[ShieldStartTime]=@ShieldStartTime,[ShieldEndTime]=@ShieldEndTime,");
            builder.Append("[ShieldReason]=@ShieldReason,[Languages]=@Languages ");
            builder.Append("where [AutoId]=@AutoId");
            SqlParameter[] para ={
				    SqlHelper.MakeInParam("@IpToShield",SqlDbType.NVarChar,20,iac.IpToShield),
				    SqlHelper.MakeInParam("@IsShielded",SqlDbType.Bit,2,iac.IsShielded),
				    SqlHelper.MakeInParam("@ShieldStartTime",SqlDbType.SmallDateTime,4,iac.ShieldStartTime),
				    SqlHelper.MakeInParam("@ShieldEndTime",SqlDbType.SmallDateTime,4,iac.ShieldEndTime),
				    SqlHelper.MakeInParam("@ShieldReason",SqlDbType.NVarChar,50,iac.ShieldReason),
                    SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,iac.Languages),
                    SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,iac.AutoId)
			    };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// 删除 Ip 关联设置
        /// </summary>
        public int DelIPAccessConfig(IPAccessConfig iac)
        {
            builder = new StringBuilder();
            // Removal is by AutoId only; the other fields of iac are ignored.
            builder.Append("delete from MisaZo_IPAccessConfig where [AutoId]=@AutoId");
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, iac.AutoId) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public DataSet GetIPAccessConfig(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_IPAccessConfig where [AutoId]=@AutoId");
            SqlParameter[] para = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId) };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// The whole table is paged with no condition, always ordered by [AutoId].
        /// </summary>
        public DataSet GetIPAccessConfig(IPAccessConfig ipc)
        {
            return SqlHelper.RunSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_IPAccessConfig", ipc.ColumnList, null, ipc.PageSize, ipc.PageIndex, "[AutoId]"));
        }

        public DataSet SearchIPAccessConfig(IPAccessConfig iac)
        {
            // Each filter below is added only when its field is set, and every fragment starts
            // with " and", so any combination joins into one condition string in the order
            // written.
            builder = new StringBuilder();
            ArrayList al = new ArrayList();
            // DateTime.MinValue stands for no start date; when set, only rows whose
            // ShieldStartTime is on or after it match.
            if (!iac.ShieldStartTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [ShieldStartTime] >=@ShieldStartTime");
                al.Add(SqlHelper.MakeInParam("@ShieldStartTime", SqlDbType.SmallDateTime, 8, iac.ShieldStartTime));
            }
            // The end bound uses <=, so with both dates set a row matches when its shield window
            // lies inside the given range; for example, start 1 March and end 31 March keep a row
            // shielded from 5 to 20 March but drop one ending 2 April.
            if (!iac.ShieldEndTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [ShieldEndTime] <= @ShieldEndTime");
                al.Add(SqlHelper.MakeInParam("@ShieldEndTime", SqlDbType.SmallDateTime, 8, iac.ShieldEndTime));
            }
            // IsShielded is nullable; null means shielded and unshielded rows are both returned.
            if (iac.IsShielded != null)
            {
                builder.Append(" and [IsShielded]=@IsShielded");
                al.Add(SqlHelper.MakeInParam("@IsShielded", SqlDbType.Bit, 2, iac.IsShielded));
            }
            // A null or empty IP adds no IP condition; otherwise the match is exact equality, not
            // a prefix or range.
            if (!string.IsNullOrEmpty(iac.IpToShield))
            {
                builder.Append(" and [IpToShield]=@IpToShield");
                al.Add(SqlHelper.MakeInParam("@IpToShield", SqlDbType.NVarChar, 50, iac.IpToShield));
            }
            // The parameters are gathered in the same order as their fragments; with no filter set
            // both are empty, and the call pages every row.
            SqlParameter[] para = (SqlParameter[])al.ToArray(typeof(SqlParameter));
            sqlBuilder = new StringBuilder();
            // With only IsShielded and IpToShield set, the condition passed is " and
            // [IsShielded]=@IsShielded and [IpToShield]=@IpToShield", bound by a two-element para.
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_IPAccessConfig", iac.ColumnList, builder.ToString(), iac.PageSize, iac.PageIndex, "[AutoId]"));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), para);
        }

        #endregion
    }
}
