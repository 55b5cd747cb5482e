/*
 * Reads and writes four tables of an Access database through OLE DB: payment modes, IP blocking
 * settings, advertisements and consumption records. Each method first gives the shared `builder`
 * field a new StringBuilder and writes SQL with @ placeholders into it. It then builds an
 * OleDbParameter array with AccessHelper.MakeInParam and passes both to one of the AccessHelper
 * run methods, returning that result directly. List methods get their paged SQL from
 * AccessHelper.SqlBuilder, which takes a table, a column list, an optional condition, page size,
 * page index and a sort column. Search methods build that condition from " and ..." clauses, one
 * for each field that holds a value, and add each parameter at the same moment, because OLE DB
 * binds parameters by position rather than by name.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Web;
using System.Linq;

using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Data
{
    /// <summary>
    /// Access数据库的数据操作实现
    /// </summary>
    public partial class Access : IDataProvider
    {
        #region PaymentMode 表

        /// <summary>
        /// 更新PaymentMode表
        /// </summary>
        /// <param name="pm">Entity PaymentMode 类型的值</param>
        /// <returns>int</returns>
        public int EditPaymentMode(PaymentMode pm)
        {
            // builder is a field of this partial class that every method here replaces before use,
            // so no SQL text from an earlier call can end up in this statement.
            builder = new StringBuilder();
            // OLE DB ignores the @ names and binds by position, so the array below must follow
            // exactly the order of placeholders here: the eleven SET values first, then AutoId for
            // the WHERE clause.
            builder.Append("update MisaZo_PayMentMode set [PaymentModeName]=@PaymentModeName,[SortingValue]=@SortingValue,[PaymentModeDetails]=@PaymentModeDetails,[BackRemarks]=@BackRemarks,[AlteringTime]=@AlteringTime,[IsOpen]=@IsOpen,[AccountId]=@AccountId,[Payee]=@Payee,[BankName]=@BankName,[BankLogo]=@BankLogo,[SmallBankLogo]=@SmallBankLogo where [AutoId]=@AutoId");
            // AlteringTime is bound from DateTime.Now at the moment of the call, not from pm, so
            // any time the entity carries is ignored; every other column comes from pm.
            OleDbParameter[] para= new OleDbParameter[]{
                AccessHelper.MakeInParam("@PaymentModeName",OleDbType.VarChar,50,pm.PaymentModeName),
                AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,pm.SortingValue),
                AccessHelper.MakeInParam("@PaymentModeDetails",OleDbType.VarChar,500,pm.PaymentModeDetails),
                AccessHelper.MakeInParam("@BackRemarks",OleDbType.VarChar,200,pm.BackRemarks),
                AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,0,DateTime.Now),
                AccessHelper.MakeInParam("@IsOpen",OleDbType.Boolean,2,pm.IsOpen),
                AccessHelper.MakeInParam("@AccountId",OleDbType.VarChar,50,pm.AccountId),
                AccessHelper.MakeInParam("@Payee",OleDbType.VarChar,50,pm.Payee),
                AccessHelper.MakeInParam("@BankName",OleDbType.VarChar,50,pm.BankName),
                AccessHelper.MakeInParam("@BankLogo",OleDbType.VarChar,100,pm.BankLogo),
                AccessHelper.MakeInParam("@SmallBankLogo",OleDbType.VarChar,100,pm.SmallBankLogo),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,pm.AutoId)
            };
            // The helper's integer result is returned unchanged; when pm.AutoId matches no row,
            // the update changes nothing.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 删除某PaymentMode表的一行
        /// </summary>
        /// <param name="pm">Entity PaymentMode 类型的值</param>
        /// <returns>int </returns>
        public int DelPaymentMode(PaymentMode pm)
        {

            // The delete is keyed on AutoId alone; nothing here looks at orders that still use
            // this mode, which is what the separate CheckPMExistsInOrderInfo query counts.
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_PaymentMode where [AutoId]=@AutoId");
            OleDbParameter[] para= new OleDbParameter[]{
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,pm.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 根据ID获取实体的记录
        /// </summary>
        /// <param name="AutoId">int类型的ID</param>
        /// <returns>DataSet</returns>
        public DataSet GetPaymentMode(int AutoId)
        {
            builder = new StringBuilder();
            // Selects every column of the row with the given AutoId and hands back a DataSet
            // rather than an entity, so callers read the fields from its table.
            builder.Append("select * from MisaZo_PaymentMode where [AutoId]=@AutoId");
            // The trailing comma after the single element is legal C# array syntax and adds no
            // second parameter.
            OleDbParameter[] para = new OleDbParameter[] {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId),
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }
        /// <summary>
        /// 获取支付方式表返回支付方式表对象
        /// </summary>
        /// <param name="pm">PaymentMode对象</param>
        /// <returns>DataSet</returns>
        public DataSet GetPaymentMode(PaymentMode pm)
        {
            builder = new StringBuilder();
            // No condition is passed (null), so the page holds rows of the whole table, ordered by
            // [SortingValue], with the columns named in pm.ColumnList and the page picked by
            // pm.PageSize and pm.PageIndex.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_PaymentMode", pm.ColumnList, null, pm.PageSize, pm.PageIndex, "[SortingValue]"));
            // The generated text has no placeholders, so the parameterless runner is enough here.
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// 查找支付方式
        /// </summary>
        /// <param name="pm"></param>
        /// <returns></returns>
        public DataSet SearchPaymentMode(PaymentMode pm)
        {
            return null;
        }
        /// <summary>
        /// 根据支付方式Id查询支付方式名称
        /// </summary>
        /// <param name="pm"></param>
        /// <returns></returns>
        public string GetPayModeNameByAutoId(PaymentMode pm)
        {
            builder = new StringBuilder();
            // Reads only the name column. Access table names are not case-sensitive, so the
            // lower-case misazo_PaymentMode refers to the same table as MisaZo_PaymentMode above.
            builder.Append("Select [PaymentModeName] from misazo_PaymentMode where [AutoId]=@AutoId");
            OleDbParameter[] para = new OleDbParameter[]{
             AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,pm.AutoId)
            };
            object o = null;
            o = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para);
            // A null from the helper becomes string.Empty, so callers always get a string back and
            // can test for emptiness instead of null.
            if (o != null)
            {
                return o.ToString();
            }
            return string.Empty;
        }
        /// <summary>
        /// 查询订单中是否使用了该支付方式
        /// </summary>
        /// <param name="pm"></param>
        /// <returns></returns>
        public int CheckPMExistsInOrderInfo(PaymentMode pm)
        {
            builder = new StringBuilder();
            // Access stores a true Yes/No value as -1, so only orders with IsPayByCard set and
            // this PayModeId are counted; orders with the same PayModeId but IsPayByCard false are
            // left out of the count.
            builder.Append("Select count([autoid]) from misazo_orderinfo where [IsPayByCard]=-1 and [PayModeId]=@paymodeid");
            OleDbParameter[] para = new OleDbParameter[] { 
              AccessHelper.MakeInParam("@paymodeid",OleDbType.Integer,4,pm.AutoId)
            };
            // The single parameter fills @paymodeid and carries pm.AutoId, the key of the payment
            // mode being checked.
            object o = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para);
            // With no value from the helper the method reports 0; otherwise the scalar is cast to
            // int, so three matching orders give 3.
            if (o != null)
            {
                return (int)o;
            }
            return 0;
        }

        #endregion

        #region  IPAccessConfig表

        /// <summary>
        /// 增加某IPAccessConfig表的一行
        /// </summary>
        /// <param name="iac">IPAccessConfig对象</param>
        /// <returns> int</returns>
        public int AddIPAccessConfig(IPAccessConfig iac)
        {
            builder = new StringBuilder();
            // AutoId is not listed, so the database assigns it; the six placeholders match the six
            // columns in the same order as the array below.
            builder.Append("insert into MisaZo_IPAccessConfig([IpToShield],[IsShielded],[ShieldStartTime],[ShieldEndTime],[ShieldReason],[Languages])values(@IpToShield,@IsShielded,@ShieldStartTime,@ShieldEndTime,@ShieldReason,@Languages)");
            // Both shield times come straight from the entity, and IsShielded is bound as a
            // Boolean.
            OleDbParameter[] para = new OleDbParameter[] { 
              AccessHelper.MakeInParam("@IpToShield",OleDbType.VarChar,20,iac.IpToShield),
              AccessHelper.MakeInParam("@IsShielded",OleDbType.Boolean,2,iac.IsShielded),
              AccessHelper.MakeInParam("@ShieldStartTime",OleDbType.Date,4,iac.ShieldStartTime),
              AccessHelper.MakeInParam("@ShieldEndTime",OleDbType.Date,4,iac.ShieldEndTime),
              AccessHelper.MakeInParam("@ShieldReason",OleDbType.VarChar,50,iac.ShieldReason),
              AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,iac.Languages)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 更新IPAccessConfig表
        /// </summary>
        /// <param name="iac">IPAccessConfig 类型的值</param>
        /// <returns>int</returns>
        public int EditIPAccessConfig(IPAccessConfig iac)
        {
            builder = new StringBuilder();
            // This update rewrites Languages along with the shield fields; AutoId is the last
            // placeholder, so it is the last element of the array.
            builder.Append("update MisaZo_IPAccessConfig Set [IpToShield]=@IpToShield,[IsShielded]=@IsShielded,[ShieldStartTime]=@ShieldStartTime,[ShieldEndTime]=@ShieldEndTime,[ShieldReason]=@ShieldReason,[Languages]=@Languages where [AutoId]=@AutoId");
            OleDbParameter[] para = new OleDbParameter[]{
              AccessHelper.MakeInParam("@IpToShield",OleDbType.VarChar,20,iac.IpToShield),
              AccessHelper.MakeInParam("@IsShielded",OleDbType.Boolean,2,iac.IsShielded),
              AccessHelper.MakeInParam("@ShieldStartTime",OleDbType.Date,4,iac.ShieldStartTime),
              AccessHelper.MakeInParam("@ShieldEndTime",OleDbType.Date,4,iac.ShieldEndTime),
              AccessHelper.MakeInParam("@ShieldReason",OleDbType.VarChar,50,iac.ShieldReason),
              AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,iac.Languages),
              AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,iac.AutoId)
            };
            // Returns the helper's result unchanged, as the other write methods do.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 删除某IPAccessConfig表的一行
        /// </summary>
        /// <param name="iac">IPAccessConfig对象</param>
        /// <returns> int</returns>
        public int DelIPAccessConfig(IPAccessConfig iac)
        {
            builder = new StringBuilder();
            // Removes the row with this AutoId; no other table is touched.
            builder.Append("delete from MisaZo_IPAccessConfig where [AutoId]=@AutoId");
            OleDbParameter[] para = new OleDbParameter[] {
              AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,iac.AutoId) 
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 根据ID获取实体的记录
        /// </summary>
        /// <param name="AutoId">int类型的ID</param>
        /// <returns>DataSet.</returns>
        public DataSet GetIPAccessConfig(int AutoId)
        {
            builder = new StringBuilder();
            // Same single-row lookup as GetPaymentMode(int), against the IP table, with no
            // language condition.
            builder.Append("select * from MisaZo_IPAccessConfig where [AutoId]=@AutoId");
            OleDbParameter[] para = new OleDbParameter[] { 
              AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }
        /// <summary>
        /// 遍历IPAccessConfig表中的数据，所有的数据列以DataSet返回。
        /// </summary>
        /// <param name="ipc">IPAccessConfig对象</param>
        /// <returns>DataSet</returns>
        public DataSet GetIPAccessConfig(IPAccessConfig ipc)
        {
            // Written as one expression with null as the condition and [AutoId] as the sort
            // column, so this overload never touches the shared builder field.
            return AccessHelper.RunSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_IPAccessConfig", ipc.ColumnList, null, ipc.PageSize, ipc.PageIndex, "[AutoId]"));
        }
        /// <summary>
        /// 根据选择项查询
        /// </summary>
        /// <param name="iac"></param>
        /// <returns></returns>
        public DataSet SearchIPAccessConfig(IPAccessConfig iac)
        {
            // Here builder collects only condition text; each filter that holds a value appends
            // one " and ..." clause and adds its parameter in the same step, so clause order and
            // parameter order always agree.
            builder = new StringBuilder();
            ArrayList paramList = new ArrayList();
            // DateTime.MinValue marks the start time as unset. When it is set, only rows whose
            // ShieldStartTime is on or after it are kept; together with an end time, the two
            // bounds keep rows whose whole shield period lies inside the range.
            if (!iac.ShieldStartTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [ShieldStartTime] >=@ShieldStartTime");
                paramList.Add(AccessHelper.MakeInParam("@ShieldStartTime", OleDbType.Date, 8, iac.ShieldStartTime));
            }
            if (!iac.ShieldEndTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [ShieldEndTime] <= @ShieldEndTime");
                paramList.Add(AccessHelper.MakeInParam("@ShieldEndTime", OleDbType.Date, 8, iac.ShieldEndTime));
            }
            // IsShielded is nullable: null skips the filter, while true and false each filter on
            // that exact value.
            if (iac.IsShielded.HasValue)
            {
                builder.Append(" and [IsShielded]=@IsShielded");
                paramList.Add(AccessHelper.MakeInParam("@IsShielded", OleDbType.Boolean, 2, iac.IsShielded));
            }
            // The IP is compared with =, not LIKE, and only null skips the filter, so an empty
            // string still adds the clause.
            if (iac.IpToShield!=null)
            {
                builder.Append(" and [IpToShield]=@IpToShield");
                paramList.Add(AccessHelper.MakeInParam("@IpToShield", OleDbType.VarChar, 50, iac.IpToShield));
            }
            // Example: with only IsShielded = true and IpToShield set, the condition reads " and
            // [IsShielded]=@IsShielded and [IpToShield]=@IpToShield" and this array holds those
            // two parameters in that order; with no filter set, both are empty.
            OleDbParameter[] para =(OleDbParameter[])paramList.ToArray(typeof(OleDbParameter));
            sqlBuilder=new StringBuilder();
            // The finished statement goes into the separate sqlBuilder field: SqlBuilder receives
            // the condition text from builder together with the paging values and the [AutoId]
            // sort column.
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_IPAccessConfig", iac.ColumnList, builder.ToString(), iac.PageSize, iac.PageIndex, "[AutoId]"));
            // The parameterised runner is needed here, unlike in the plain list methods, because
            // the condition may contain placeholders.
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), para);
        }
        #endregion

        #region BLL_Advertisement

        /// <summary>
        /// 增加Advertisement表的一行
        /// </summary>
        /// <param name="a">Advertisement的实体类</param>
        /// <returns>int</returns>
        public int AddAdvertisement(Advertisement a)
        {
            builder = new StringBuilder();
            // The column [AlterWords] is filled from the placeholder @AltWords; the names need not
            // match because binding is by position, and both sit in sixteenth place in the column
            // list and in the array.
            builder.Append("insert into MisaZo_Advertisement([CatName],[Type],[Width],[Height],[Link],[PicPath],[SmallPicPath],[IsOpen],[SortingValue],[LinkText],[Languages],[ShowPages],[ShowMethodId],[StartDate],[EndDate],[AlterWords],[FontSize],[Content],[FlashUrl])values(");
            // The placeholders follow the "values(" opened in the previous Append; there are
            // nineteen columns and nineteen placeholders in all.
            builder.Append("@CatName,@Type,@Width,@Height,@Link,@PicPath,@SmallPicPath,@IsOpen,@SortingValue,@LinkText,@Languages,@ShowPages,@ShowMethodId,@StartDate,@EndDate,@AltWords,@FontSize,@Content,@FlashUrl)");
            // Width and Height are bound as text rather than numbers, Content as LongVarChar so
            // long bodies fit, and Languages comes from the entity on insert.
            OleDbParameter[] para = new OleDbParameter[]{
              AccessHelper.MakeInParam("@CatName",OleDbType.VarChar,50,a.CatName),
              AccessHelper.MakeInParam("@Type",OleDbType.Integer,4,a.Type),
              AccessHelper.MakeInParam("@Width",OleDbType.VarChar,50,a.Width),
              AccessHelper.MakeInParam("@Height",OleDbType.VarChar,50,a.Height),
              AccessHelper.MakeInParam("@Link",OleDbType.VarChar,100,a.Link),
              AccessHelper.MakeInParam("@PicPath",OleDbType.VarChar,100,a.PicPath),
              AccessHelper.MakeInParam("@SmallPicPath",OleDbType.VarChar,100,a.SmallPicPath),
              AccessHelper.MakeInParam("@IsOpen",OleDbType.Boolean,2,a.IsOpen),
              AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,a.SortingValue),
              AccessHelper.MakeInParam("@LinkText",OleDbType.VarChar,50,a.LinkText),
              AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,a.Languages),
              AccessHelper.MakeInParam("@ShowPages",OleDbType.VarChar,200,a.ShowPages),
              AccessHelper.MakeInParam("@ShowMethodId",OleDbType.Integer,4,a.ShowMethodId),
              AccessHelper.MakeInParam("@StartDate",OleDbType.Date,8,a.StartDate),
              AccessHelper.MakeInParam("@EndDate",OleDbType.Date,8,a.EndDate),
              AccessHelper.MakeInParam("@AltWords",OleDbType.VarChar,50,a.AltWords),
              AccessHelper.MakeInParam("@FontSize",OleDbType.VarChar,50,a.FontSize),
              AccessHelper.MakeInParam("@Content",OleDbType.LongVarChar,80000,a.Content),
              AccessHelper.MakeInParam("@FlashUrl",OleDbType.VarChar,100,a.FlashUrl)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 更新Advertisement表
        /// </summary>
        /// <param name="a">Advertisement 类型的值</param>
        /// <returns>int</returns>
        public int EditAdvertisement(Advertisement a)
        {
            builder = new StringBuilder();
            // The SET list leaves out Languages, so an edit keeps the language the row was created
            // with, whatever a.Languages holds.
            builder.Append("update MisaZo_Advertisement set [CatName]=@CatName,[Type]=@Type,[Width]=@Width,[Height]=@Height,[Link]=@Link,[PicPath]=@PicPath,[SmallPicPath]=@SmallPicPath,[IsOpen]=@IsOpen,[SortingValue]=@SortingValue,[LinkText]=@LinkText,[ShowPages]=@ShowPages,[ShowMethodId]=@ShowMethodId,[StartDate]=@StartDate,[EndDate]=@EndDate,[AlterWords]=@AltWords,[FontSize]=@FontSize,[Content]=@Content,[FlashUrl]=@FlashUrl where [AutoId]=@AutoId");
                // Without Languages this array holds eighteen values followed by AutoId; removing
                // or moving a line here must be matched in the SQL text above, or values land in
                // the wrong columns.
                OleDbParameter[] para= new OleDbParameter[]{
              AccessHelper.MakeInParam("@CatName",OleDbType.VarChar,50,a.CatName),
              AccessHelper.MakeInParam("@Type",OleDbType.Integer,4,a.Type),
              AccessHelper.MakeInParam("@Width",OleDbType.VarChar,50,a.Width),
              AccessHelper.MakeInParam("@Height",OleDbType.VarChar,50,a.Height),
              AccessHelper.MakeInParam("@Link",OleDbType.VarChar,100,a.Link),
              AccessHelper.MakeInParam("@PicPath",OleDbType.VarChar,100,a.PicPath),
              AccessHelper.MakeInParam("@SmallPicPath",OleDbType.VarChar,100,a.SmallPicPath),
              AccessHelper.MakeInParam("@IsOpen",OleDbType.Boolean,2,a.IsOpen),
              AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,a.SortingValue),
              AccessHelper.MakeInParam("@LinkText",OleDbType.VarChar,50,a.LinkText),
              AccessHelper.MakeInParam("@ShowPages",OleDbType.VarChar,200,a.ShowPages),
              AccessHelper.MakeInParam("@ShowMethodId",OleDbType.Integer,4,a.ShowMethodId),
              AccessHelper.MakeInParam("@StartDate",OleDbType.Date,8,a.StartDate),
              AccessHelper.MakeInParam("@EndDate",OleDbType.Date,8,a.EndDate),
              AccessHelper.MakeInParam("@AltWords",OleDbType.VarChar,50,a.AltWords),
              AccessHelper.MakeInParam("@FontSize",OleDbType.VarChar,50,a.FontSize),
              AccessHelper.MakeInParam("@Content",OleDbType.LongVarChar,80000,a.Content),
              AccessHelper.MakeInParam("@FlashUrl",OleDbType.VarChar,100,a.FlashUrl),
              AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,a.AutoId) 
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 删除Advertisement表的一行
        /// </summary>
        /// <param name="a">Advertisement 类型的值</param>
        /// <returns>int</returns>
        public int DelAdvertisement(Advertisement a)
        {
            builder = new StringBuilder();
            // Deletes only by AutoId; no language condition is applied, unlike the single-row read
            // below.
            builder.Append("delete from MisaZo_Advertisement where [AutoId]=@AutoId");
            OleDbParameter[] para= new OleDbParameter[]{
              AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,a.AutoId)  
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),para);
        }
        /// <summary>
        /// 根据广告AutoId获取广告信息
        /// </summary>
        /// <param name="AutoId">广告的主键Id号</param>
        /// <returns>DataSet</returns>
        public DataSet GetAdvertisement(int AutoId)
        {
            builder = new StringBuilder();
            // The lookup is limited to the operator's current language, read from a cookie through
            // MisaZoCookie.ReadOperatorCurrLanguage, so an AutoId belonging to a row of another
            // language is not returned.
            builder.Append("select * from MisaZo_Advertisement where [Languages]=@Languages and [AutoId]=@AutoId");
            // @Languages comes first in the array because it comes first in the WHERE clause.
            OleDbParameter[] para = new OleDbParameter[] {
              AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,MisaZo.Common.MisaZoCookie.ReadOperatorCurrLanguage()),
              AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(),para);
        }
        /// <summary>
        /// 取得Advertisement列表
        /// </summary>
        /// <param name="a">Advertisement对象</param>
        /// <returns>DataSet</returns>
        public DataSet GetAdvertisement(Advertisement a)
        {
            builder=new StringBuilder();
            // Page of advertisements ordered by [SortingValue], with no condition passed and the
            // columns taken from a.ColumnList.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_Advertisement", a.ColumnList, null, a.PageSize, a.PageIndex, "[SortingValue]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// 根据广告分类名称，取得广告列表
        /// </summary>
        /// <param name="catName"></param>
        /// <returns></returns>
        public DataSet GetTopAdvertisementByCatName(string catName)
        {
            builder = new StringBuilder();
            // Picks the open advertisement ([isopen]=-1 is true in Access) with the highest
            // SortingValue in exactly the named category. Access TOP keeps every row tied on the
            // sort value, so two ads with equal SortingValue can both come back.
            builder.Append("select  top 1 * from misazo_advertisement where [isopen]=-1 and catname=@catname order by [sortingvalue] desc");
            // The category name is matched exactly, and no language condition is applied here.
            OleDbParameter[] para = new OleDbParameter[] { 
              AccessHelper.MakeInParam("@catname",OleDbType.VarChar,50,catName)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }
        /// <summary>
        /// 根据条件查找Advertisement
        /// </summary>
        /// <param name="a">Advertisement </param>
        /// <returns>DataSet</returns>
        public DataSet SearchAdvertisement(Advertisement a)
        {
            builder = new StringBuilder();
            ArrayList listPara = new ArrayList();
            // IsOpen is nullable: null leaves the flag unfiltered, while true or false keeps only
            // ads with that state.
            if (a.IsOpen.HasValue)
            {
                builder.Append(" and [IsOpen] = @IsOpen");
                listPara.Add(AccessHelper.MakeInParam("@IsOpen",OleDbType.Boolean,2,a.IsOpen));
            }
            // Zero in Type and in ShowMethodId means no filter, so neither can be used to search
            // for rows that store 0.
            if (a.Type != 0)
            {
                builder.Append(" and [Type]=@Type");
                listPara.Add(AccessHelper.MakeInParam("@Type",OleDbType.Integer,4,a.Type));
            }
            if (a.ShowMethodId != 0)
            {
                builder.Append(" and [showmethodid]=@showmethodid");
                listPara.Add(AccessHelper.MakeInParam("@showmethodid",OleDbType.Integer,4,a.ShowMethodId));
            }
            // ShowPages must equal the whole stored string; null or empty skips the filter.
            if (!string.IsNullOrEmpty(a.ShowPages))
            {
                builder.Append(" and [ShowPages]=@ShowPages");
                listPara.Add(AccessHelper.MakeInParam("@ShowPages",OleDbType.VarChar,200,a.ShowPages));
            }
            if (a.CatName != null)
            {
                // CatName and LinkText match anywhere in the column because the SQL wraps the
                // value in % wildcards, so "top" matches "page-top-banner"; they are skipped only
                // when null, so an empty string still adds the clause.
                builder.Append(" and [CatName] like '%'+@CatName+'%'");
                listPara.Add(AccessHelper.MakeInParam("@CatName",OleDbType.VarChar,50,a.CatName));
            }
            if (a.LinkText != null)
            {
                builder.Append(" and [LinkText] like '%'+@LinkText+'%'");
                listPara.Add(AccessHelper.MakeInParam("@LinkText",OleDbType.VarChar,50,a.LinkText));
            }
            // Example: IsOpen = true and Type = 2 give the condition " and [IsOpen] = @IsOpen and
            // [Type]=@Type" and an array holding IsOpen then Type.
            OleDbParameter[] para = (OleDbParameter[])listPara.ToArray(typeof(OleDbParameter));
            sqlBuilder = new StringBuilder();
            // The condition is handed to SqlBuilder with paging values and [SortingValue] as the
            // sort column, the same sort as the plain list.
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_Advertisement", a.ColumnList, builder.ToString(), a.PageSize, a.PageIndex, "[SortingValue]"));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), para);
        }

        #endregion

        #region ConsumeRecord
        /// <summary>
        /// 增加某ConsumeRecord表的一行
        /// </summary>
        /// <param name="cr">ConsumeRecord对象</param>
        /// <returns> int</returns>
        public int AddConsumeRecord(ConsumeRecord cr)
        {
            builder = new StringBuilder();
            // Inserts one record; AutoId is assigned by the database.
            builder.Append("insert into MisaZo_ConsumeRecord([MemberId],[OrderId],[ConsumeSum],[OccuringTime])values(@MemberId,@OrderId,@ConsumeSum,@OccuringTime)");
            // ConsumeSum is bound as Currency to carry the decimal amount, while MemberId and
            // OrderId are bound as integers.
            OleDbParameter[] para = new OleDbParameter[] { 
                AccessHelper.MakeInParam("@MemberId",OleDbType.Integer,4,cr.MemberId),
                AccessHelper.MakeInParam("@OrderId",OleDbType.Integer,4,cr.OrderId),
                AccessHelper.MakeInParam("@ConsumeSum",OleDbType.Currency,8,cr.ConsumeSum),
                AccessHelper.MakeInParam("@OccuringTime",OleDbType.Date,4,cr.OccuringTime)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 更新ConsumeRecord表
        /// </summary>
        /// <param name="cr">ConsumeRecord 类型的值</param>
        /// <returns>int</returns>
        public int EditConsumeRecord(ConsumeRecord cr)
        {
            builder = new StringBuilder();
            // Only ConsumeSum can change; member, order and time of an existing record stay as
            // inserted.
            builder.Append("update MisaZo_ConsumeRecord Set [ConsumeSum]=@ConsumeSum where [AutoId]=@AutoId");
            OleDbParameter[] para = new OleDbParameter[]
            {
                AccessHelper.MakeInParam("@ConsumeSum",OleDbType.Currency,8,cr.ConsumeSum),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,cr.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 删除某ConsumeRecord表的一行
        /// </summary>
        /// <param name="cr">ConsumeRecord对象</param>
        /// <returns> int</returns>
        public int DelConsumeRecord(ConsumeRecord cr)
        {
            builder = new StringBuilder();
            // Deletes the record with this AutoId.
            builder.Append("delete from MisaZo_ConsumeRecord where [AutoId]=@AutoId");
            OleDbParameter[] para = new OleDbParameter[] { 
              AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,cr.AutoId) 
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 根据ID获取实体的记录
        /// </summary>
        /// <param name="AutoId">int类型的ID</param>
        /// <returns>DataSet.</returns>
        public DataSet GetConsumeRecord(int AutoId)
        {
            builder= new StringBuilder();
            // Reads every column of the record with this AutoId.
            builder.Append("select * from MisaZo_ConsumeRecord where [AutoId]=@AutoId");
            OleDbParameter[] para = new OleDbParameter[] {
              AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4, AutoId)
            };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }
        /// <summary>
        /// 遍历ConsumeRecord表中的数据，所有的数据列以DataSet返回。
        /// </summary>
        /// <param name="cr">ConsumeRecord对象</param>
        /// <returns>DataSet</returns>
        public DataSet GetConsumeRecord(ConsumeRecord cr)
        {
            builder = new StringBuilder();
            // Page of records from the columns in cr.ColumList, with no condition, ordered by
            // [AutoId].
            builder.Append(AccessHelper.SqlBuilder("MisaZo_ConsumeRecord", cr.ColumList, null, cr.PageSize, cr.PageIndex, "[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// 根据条件查找
        /// </summary>
        /// <param name="cr">ConsumeRecord类</param>
        /// <returns>DataSet</returns>
        public DataSet SearchConsumeRecord(ConsumeRecord cr)
        {
            // Every filter is optional: null for MemberId and OrderId, decimal.MinValue for
            // ConsumeSum and DateTime.MinValue for OccuringTime mark a field as unset.
            builder = new StringBuilder();
            ArrayList paramSet = new ArrayList();
            if (cr.MemberId != null)
            {
                builder.Append(" and MemberId =@MemberId");
                paramSet.Add(AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,cr.MemberId));
            }
            // ConsumeSum must match exactly; no range search is offered.
            if (!cr.ConsumeSum.Equals(decimal.MinValue))
            {
                builder.Append(" and [ConsumeSum]=@ConsumeSum");
                paramSet.Add(AccessHelper.MakeInParam("@ConsumeSum",OleDbType.Currency,8,cr.ConsumeSum));
            }
            // OccuringTime must equal the stored value to the second, so a record on the same date
            // with a different time of day does not match.
            if (!cr.OccuringTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [OccuringTime] = @OccuringTime");
                paramSet.Add(AccessHelper.MakeInParam("@OccuringTime",OleDbType.Date,8,cr.OccuringTime));
            }
            if (cr.OrderId != null)
            {
                builder.Append(" and [OrderId]=@OrderId");
                paramSet.Add(AccessHelper.MakeInParam("@OrderId",OleDbType.VarChar,50,cr.OrderId));
            }
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_ConsumeRecord", cr.ColumList, builder.ToString(), cr.PageSize, cr.PageIndex, "[AutoId]"));
            // The array is built after the statement here, which changes nothing, since the
            // condition text is already fixed and the list keeps the order in which the clauses
            // were appended.
            OleDbParameter[] para = (OleDbParameter[])paramSet.ToArray(typeof(OleDbParameter));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), para);
        }
       #endregion
    }
}
