/*
 * Data-access methods that read and write currencies, delivery areas and delivery modes in MySQL
 * tables, plus an insert for the shop's configuration switches. Each method builds SQL text in the
 * class-level builder, pairs its ?name placeholders with parameters from MySqlHelper.MakeInParam,
 * and hands both to a MySqlHelper runner. Writes return that runner's integer unchanged, reads
 * return a DataSet, and one lookup returns a string. Search methods start from a fixed condition
 * and append optional " and ..." clauses, collecting their parameters as they go. Every method
 * that uses builder assigns it a new instance first, so no SQL text carries over between calls.
 */
using System;
using System.Text;
using System.Data;
using MySql.Data.MySqlClient;
using MisaZo.Entity;

namespace MisaZo.Data
{
    public partial class MySql
    {
        #region currency functions
        /// <summary>
        /// 编辑一个货币对象
        /// </summary>
        public int EditCurrency(Currency c)
        {
            // A new builder is assigned before any text is appended, so SQL from an earlier call
            // on this instance never leaks into this statement.
            builder = new StringBuilder();
            builder.Append("update MisaZo_Currency Set ");
            builder.Append("[CurrencyName]=?CurrencyName,");
            builder.Append("[CurrencyMark]=?CurrencyMark,");
            builder.Append("[ExchangeRate]=?ExchangeRate,");
            builder.Append("[SortingValue]=?SortingValue,");
            builder.Append("[Description]=?Description,");
            builder.Append("[BackRemarks]=?BackRemarks,");
            builder.Append("[AlteringTime]=?AlteringTime ");
            // The where clause limits the update to the one row whose AutoId matches. A zero or
            // unknown id is passed through unchecked, so the runner decides what that means.
            // Languages is not among the updated columns, so a currency keeps the language it was
            // created with.
            builder.Append("where [AutoId]=?AutoId");
            // Values bind to placeholders by name, not by position, so every ?name in the SQL
            // above needs a parameter with the same name here. AlteringTime comes from the entity
            // as given, unlike the delivery-mode edit, which stamps the current time itself.
            MySqlParameter[] parameters ={
                                    MySqlHelper.MakeInParam("?CurrencyName",MySqlDbType.VarChar,50,c.CurrencyName),
                                    MySqlHelper.MakeInParam("?CurrencyMark",MySqlDbType.VarChar,50,c.CurrencyMark),
                                    MySqlHelper.MakeInParam("?ExchangeRate",MySqlDbType.Decimal,9,c.ExchangeRate),
                                    MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,c.SortingValue),
                                    MySqlHelper.MakeInParam("?Description",MySqlDbType.VarChar,100,c.Description),
                                    MySqlHelper.MakeInParam("?BackRemarks",MySqlDbType.VarChar,200,c.BackRemarks),
                                    MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,4,c.AlteringTime),
                                    MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,c.AutoId)
                                    
                                    };
            // The runner's integer is returned as-is. Callers treat it as this helper's success or
            // failure signal.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 删除指定id的货币
        /// </summary>
        public int DelCurrency(Currency c)
        {
            // The row to delete is identified only by the entity's AutoId. No other field of the
            // currency object is read.
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_Currency ");
            builder.Append("where [AutoId]=?AutoId");
            MySqlParameter[] parameters ={
                                    MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,c.AutoId)
                                    };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取指定id的货币
        /// </summary>
        public DataSet GetCurrency(Currency c)
        {
            // Paging, column selection and ordering are delegated to MySqlHelper.SqlBuilder, which
            // gets the table name, column list, extra condition, page size, page index and sort
            // column.
            builder = new StringBuilder();
            // The extra condition begins with " and ", so SqlBuilder is expected to place it after
            // a condition of its own. Example: AutoId 7 adds " and [AutoId]=?AutoId" and yields
            // that one currency. AutoId 0 or below passes null, so no id filter is applied and the
            // page covers all currencies.
            builder.Append(MySqlHelper.SqlBuilder("MisaZo_Currency", c.ColumnList, c.AutoId > 0 ? " and [AutoId]=?AutoId" : null, c.PageSize, c.PageIndex, "[SortingValue]"));
            // ?AutoId is bound even when the condition above was null. In that case the SQL simply
            // does not reference it.
            MySqlParameter[] parameters ={
                                    MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,c.AutoId)
                                    };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }


        /// <summary>
        /// 获取所有货币
        /// </summary>
        public DataSet GetCurrency()
        {
            // Unparameterised read of every currency, highest SortingValue first.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_Currency order by [SortingValue] desc");
        }

        /// <summary>
        /// 获取某种语言状态下的所有货币
        /// </summary>
        public DataSet GetCurrency(String Languages)
        {
            // Filters on the Languages column only. Results are ordered by SortingValue
            // descending, which matches the no-argument overload.
            builder = new StringBuilder();

            builder.Append("select * from MisaZo_Currency ");
            // The language code is bound as a VarChar(20) parameter rather than spliced into the
            // text.
            builder.Append("where [Languages]=?Languages ");
            builder.Append("order by [SortingValue] desc");
            MySqlParameter[] parameters ={
                MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,Languages)
                                    };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        /// <summary>
        /// 指定条件查询货币
        /// </summary>
        public DataSet SearchCurrency(Currency c)
        {
            // The language filter is always applied. Name and description filters are added only
            // when the entity supplies them.
            builder = new StringBuilder();
            // ColumnList is inserted into the SQL text directly, not bound, so it must already be
            // valid column syntax such as "*" or a comma-separated list of bracketed names.
            builder.Append("select " + c.ColumnList + " from MisaZo_Currency ");
            builder.Append("where [Languages]=?Languages");
            // An ArrayList collects parameters as each optional clause is appended, so the final
            // array holds exactly the placeholders the text uses.
            System.Collections.ArrayList parameterList = new System.Collections.ArrayList();
            parameterList.Add(MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, c.Languages));
            // Only an exact empty string skips this filter. A null name is not equal to "" in C#,
            // so it still adds the clause.
            if (c.CurrencyName != "")
            {
                // concat('%', value, '%') turns the input into a contains-match. Example: "Dol"
                // matches a CurrencyName of "Dollar". The placeholder name here is paired with the
                // parameter added on the next line, and the two must stay identical.
                builder.Append(" and [CurrencyName] like concat('%',?CurrenyName,'%')");
                parameterList.Add(MySqlHelper.MakeInParam("?CurrenyName", MySqlDbType.VarChar, 50, c.CurrencyName));
            }
            // The description filter follows the same rule: it is added for any value other than
            // "".
            if (c.Description != "")
            {
                builder.Append(" and [Description] like concat('%',?Description,'%')");
                parameterList.Add(MySqlHelper.MakeInParam("?Description", MySqlDbType.VarChar, 50, c.Description));
            }
            // The ArrayList is converted to a typed array. This cast holds because every element
            // added above came from MakeInParam, which also fills MySqlParameter[] arrays
            // elsewhere in this class.
            MySqlParameter[] parameters = (MySqlParameter[])parameterList.ToArray(typeof(MySqlParameter));
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        #endregion

        #region delivery area functions
        /// <summary>
        /// 添加一个配送区域对象到数据库中  成功返回大于0的数，错误返回小于0的数
        /// </summary>
        /// <param name="da">区域对象</param>
        public int AddDeliveryArea(Entity.DeliveryArea da)
        {

            // Four columns are inserted. AutoId is not supplied, so the database is left to assign
            // it.
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_DeliveryArea(");
            builder.Append("[AreaName],");
            builder.Append("[ShowStatus],");
            builder.Append("[SortingValue],");
            // The column list and the values list are written in the same order, and each ?name
            // must match a parameter below.
            builder.Append("[Languages])");
            builder.Append("values(");
            builder.Append("?AreaName,");
            builder.Append("?ShowStatus,");
            builder.Append("?SortingValue,");
            builder.Append("?Languages)");
            // ShowStatus is sent as a Bit, so it is stored as a single on/off flag.
            MySqlParameter[] parameters ={
                                    MySqlHelper.MakeInParam("?AreaName",MySqlDbType.VarChar,50,da.AreaName),
                                    MySqlHelper.MakeInParam("?ShowStatus", MySqlDbType.Bit, 2, da.ShowStatus), 
                                    MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,da.SortingValue),
                                    MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,da.Languages)
                                    };

            // The integer from the runner is what the summary's greater-than-zero or
            // less-than-zero rule refers to.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 编辑一个配送区域
        /// </summary>
        public int EditDeliveryArea(Entity.DeliveryArea da)
        {
            // Only the name, visibility flag and sort order are updated. Languages stays as it was
            // inserted.
            builder = new StringBuilder();
            builder.Append("update MisaZo_DeliveryArea set ");
            builder.Append("[AreaName] = ?AreaName,");
            builder.Append("[ShowStatus] = ?ShowStatus,");
            // The trailing space before "where" is needed because the next Append starts
            // immediately after it.
            builder.Append("[SortingValue] = ?SortingValue ");
            builder.Append("where [AutoId]=?AutoId");
            // Four parameters are bound for the three SET columns plus the AutoId in the where
            // clause.
            MySqlParameter[] parameters = {
                                    MySqlHelper.MakeInParam("?AreaName",MySqlDbType.VarChar,50,da.AreaName),
                                    MySqlHelper.MakeInParam("?ShowStatus",MySqlDbType.Bit,2,da.ShowStatus),
                                    MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,da.SortingValue),
                                    MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,da.AutoId)
                                                };

            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 删除指定id的区域
        /// </summary>
        public int DelDeliveryArea(Entity.DeliveryArea da)
        {
            // The area to delete is identified by AutoId alone.
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_DeliveryArea ");
            builder.Append("where [AutoId]=?AutoId");
            MySqlParameter[] parameters ={
                                    MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,da.AutoId)
                                    };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 查询指定配送区域
        /// </summary>
        public DataSet GetDeliveryArea(Entity.DeliveryArea da)
        {
            // The query starts unfiltered and narrows it only for the fields the caller set on the
            // entity.
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_DeliveryArea ");
            // "1=1" is always true. It lets every optional filter below begin with " and " no
            // matter which of them are added.
            builder.Append("where 1=1");
            System.Collections.ArrayList parameterList = new System.Collections.ArrayList();
            // An AutoId of 0 means "any id". Any other value, including a negative one, adds an
            // exact-match filter.
            if (da.AutoId != 0)
            {
                builder.Append(" and [AutoId]=?AutoId");
                parameterList.Add(MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, da.AutoId));
            }
            // A null ShowStatus means "either status". A set value restricts the rows to that
            // visibility flag.
            if (da.ShowStatus != null)
            {
                builder.Append(" and [ShowStatus] = ?ShowStatus");
                parameterList.Add(MySqlHelper.MakeInParam("?ShowStatus", MySqlDbType.Bit, 2, da.ShowStatus));
            }  
                       

            // With neither filter set, the array is empty and the query returns every area.
            // Example: AutoId 3 with ShowStatus null gives "... where 1=1 and [AutoId]=?AutoId"
            // with one parameter.
            MySqlParameter[] parameters = (MySqlParameter[])parameterList.ToArray(typeof(MySqlParameter));
            // Unlike the other area reads, no order by is added, so row order is left to the
            // database.
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取指定语言种类的配送区域
        /// </summary>
        public DataSet GetDeliveryArea(String Languages)
        {
            // Returns the areas for one language, highest SortingValue first.
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_DeliveryArea ");
            // The where and order by clauses sit in one Append, so the space inside "from
            // MisaZo_DeliveryArea " is what separates them.
            builder.Append("where [Languages]=?Languages order by [SortingValue] desc");
            MySqlParameter[] parameters ={
                MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,Languages)
                                    };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取所有的配送区域
        /// </summary>
        public DataSet GetDeliveryArea()
        {
            // Unparameterised read of every area, highest SortingValue first.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_DeliveryArea order by [SortingValue] desc");
        }


        /// <summary>
        /// 返回所有显示状态的配送地区,按排序值排序
        /// </summary>
        public DataSet SearchDeliveryArea(Entity.DeliveryArea da)
        {
            // The entity argument is not used: every shown area, unpaged.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_DeliveryArea where [ShowStatus]=1 order by [SortingValue]");
        }
        #endregion

        #region delivery mode functions
        /// <summary>
        /// 添加配送方式
        /// </summary>
        public int AddDeliveryMode(Entity.DeliveryMode dm)
        {
            // Fifteen columns are written in one insert, and the placeholders in the values list
            // follow the same order. AutoId and AlteringTime are not supplied.
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_DeliveryMode(");
            builder.Append("[DeliveryModeName],");
            builder.Append("[SortingValue],");
            builder.Append("[Description],");
            builder.Append("[BackRemarks],");
            builder.Append("[AddingTime],");
            builder.Append("[AvailableAreas],");
            builder.Append("[IsOpen],");
            builder.Append("[DeliveryPic],");
            builder.Append("[Languages],");
            builder.Append("[StartingWeight],");
            builder.Append("[PlusFeeWeight],");
            builder.Append("[DefaultFee],");
            builder.Append("[DefaultPlusFee],");
            builder.Append("[AreaChargeConfig],");
            builder.Append("[NoChargeConsumingNum])");
            builder.Append("values(");
            builder.Append("?DeliveryModeName,");
            builder.Append("?SortingValue,");
            builder.Append("?Description,");
            builder.Append("?BackRemarks,");
            builder.Append("?AddingTime,");
            builder.Append("?AvailableAreas,");
            builder.Append("?IsOpen,");
            builder.Append("?DeliveryPic,");
            builder.Append("?Languages,");
            builder.Append("?StartingWeight,");
            builder.Append("?PlusFeeWeight,");
            builder.Append("?DefaultFee,");
            builder.Append("?DefaultPlusFee,");
            builder.Append("?AreaChargeConfig,");
            builder.Append("?NoChargeConsumingNum)");
            // AddingTime is taken from DateTime.Now at the moment of the call, not from the
            // entity, so the caller cannot set the creation time. AreaChargeConfig is bound as
            // Text, so it can hold more than the VarChar fields.
            MySqlParameter[] parameters = {                                   
                                    MySqlHelper.MakeInParam("?DeliveryModeName",MySqlDbType.VarChar,50,dm.DeliveryModeName),
                                    MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,dm.SortingValue),
                                    MySqlHelper.MakeInParam("?Description",MySqlDbType.VarChar,100,dm.Description), 
                                    MySqlHelper.MakeInParam("?BackRemarks",MySqlDbType.VarChar,200,dm.BackRemarks),
                                    MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,4,DateTime.Now),
                                    MySqlHelper.MakeInParam("?AvailableAreas",MySqlDbType.VarChar,1000,dm.AvailableAreas),
                                    MySqlHelper.MakeInParam("?IsOpen",MySqlDbType.Bit,2,dm.IsOpen),
                                    MySqlHelper.MakeInParam("?DeliveryPic",MySqlDbType.VarChar,100,dm.DeliveryPic),
                                    MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,dm.Languages),
                                    MySqlHelper.MakeInParam("?StartingWeight",MySqlDbType.Decimal,8,dm.StartingWeight),
                                    MySqlHelper.MakeInParam("?PlusFeeWeight",MySqlDbType.Decimal,8,dm.PlusFeeWeight),
                                    MySqlHelper.MakeInParam("?DefaultFee",MySqlDbType.Decimal,8,dm.DefaultFee),
                                    MySqlHelper.MakeInParam("?DefaultPlusFee",MySqlDbType.Decimal,8,dm.DefaultPlusFee),
                                    MySqlHelper.MakeInParam("?AreaChargeConfig",MySqlDbType.Text,16,dm.AreaChargeConfig),
                                    MySqlHelper.MakeInParam("?NoChargeConsumingNum",MySqlDbType.Decimal,8,dm.NoChargeConsumingNum)
                                    };

            // The runner's integer result is returned unchanged, as for every write in this class.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 编辑指定的配送方式
        /// </summary>
        public int EditDeliveryMode(Entity.DeliveryMode dm)
        {
            // Updates every editable delivery-mode column except Languages and AddingTime, which
            // keep their inserted values.
            builder = new StringBuilder();
            builder.Append("update MisaZo_DeliveryMode Set ");
            builder.Append("[DeliveryModeName]=?DeliveryModeName,");
            builder.Append("[SortingValue]=?SortingValue,");
            builder.Append("[Description]=?Description,");
            builder.Append("[BackRemarks]=?BackRemarks,");
            // AlteringTime is bound to DateTime.Now below, so each successful edit restamps it
            // regardless of the entity's own value.
            builder.Append("[AlteringTime]=?AlteringTime,");
            builder.Append("[AvailableAreas]=?AvailableAreas,");
            builder.Append("[IsOpen]=?IsOpen,");
            builder.Append("[DeliveryPic]=?DeliveryPic,");
            builder.Append("[StartingWeight]=?StartingWeight,");
            builder.Append("[PlusFeeWeight]=?PlusFeeWeight,");
            builder.Append("[DefaultFee]=?DefaultFee,");
            builder.Append("[DefaultPlusFee]=?DefaultPlusFee,");
            builder.Append("[AreaChargeConfig]=?AreaChargeConfig,");
            // The trailing space separates the last SET item from the where clause appended next.
            builder.Append("[NoChargeConsumingNum]=?NoChargeConsumingNum ");
            builder.Append("where [AutoId]=?AutoId");
            // ?AutoId comes last, but binding is by name, so its position in the array does not
            // matter.
            MySqlParameter[] parameters = {                                   
                                    MySqlHelper.MakeInParam("?DeliveryModeName",MySqlDbType.VarChar,50,dm.DeliveryModeName),
                                    MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,dm.SortingValue),
                                    MySqlHelper.MakeInParam("?Description",MySqlDbType.VarChar,100,dm.Description), 
                                    MySqlHelper.MakeInParam("?BackRemarks",MySqlDbType.VarChar,200,dm.BackRemarks),
                                    MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,4,DateTime.Now),
                                    MySqlHelper.MakeInParam("?AvailableAreas",MySqlDbType.VarChar,1000,dm.AvailableAreas),
                                    MySqlHelper.MakeInParam("?IsOpen",MySqlDbType.Bit,2,dm.IsOpen),
                                    MySqlHelper.MakeInParam("?DeliveryPic",MySqlDbType.VarChar,100,dm.DeliveryPic),
                                    MySqlHelper.MakeInParam("?StartingWeight",MySqlDbType.Decimal,8,dm.StartingWeight),
                                    MySqlHelper.MakeInParam("?PlusFeeWeight",MySqlDbType.Decimal,8,dm.PlusFeeWeight),
                                    MySqlHelper.MakeInParam("?DefaultFee",MySqlDbType.Decimal,8,dm.DefaultFee),
                                    MySqlHelper.MakeInParam("?DefaultPlusFee",MySqlDbType.Decimal,8,dm.DefaultPlusFee),
                                    MySqlHelper.MakeInParam("?AreaChargeConfig",MySqlDbType.Text,16,dm.AreaChargeConfig),
                                    MySqlHelper.MakeInParam("?NoChargeConsumingNum",MySqlDbType.Decimal,8,dm.NoChargeConsumingNum),
                                    MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,dm.AutoId)
                                    };

            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 删除指定的配送方式
        /// </summary>
        public int DelDeliveryMode(Entity.DeliveryMode dm)
        {
            // The delivery mode to delete is identified by AutoId alone.
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_DeliveryMode ");
            builder.Append("where [AutoId]=?AutoId");
            MySqlParameter[] parameters ={
                                    MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,dm.AutoId)
                                    };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取指定的配送方式
        /// </summary>
        public DataSet GetDeliveryMode(Entity.DeliveryMode dm)
        {
            // This works like the currency read by id: SqlBuilder supplies columns, paging and the
            // SortingValue ordering for the delivery-mode table.
            builder = new StringBuilder();
            // A positive AutoId narrows the result to that mode. Zero or below passes null, so the
            // result is a page of all modes.
            builder.Append(MySqlHelper.SqlBuilder("MisaZo_DeliveryMode", dm.ColumnList, dm.AutoId > 0 ? " and [AutoId]=?AutoId" : null, dm.PageSize, dm.PageIndex, "[SortingValue]"));
            // The id parameter is always bound, even when the condition string is null.
            MySqlParameter[] parameters ={
                                    MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,dm.AutoId)
                                    };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取指定语言状态下的配送方式
        /// </summary>
        public DataSet GetDeliveryMode(String Languages)
        {
            // Returns the modes for one language, highest SortingValue first.
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_DeliveryMode ");
            builder.Append("where [Languages]=?Languages order by [SortingValue] desc");
            MySqlParameter[] parameters ={
                MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,Languages)
                                    };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }

        /// <summary>
        /// 获取所有配送方式
        /// </summary>
        public DataSet GetDeliveryMode()
        {
            // Unparameterised read of every delivery mode, highest SortingValue first.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_DeliveryMode order by [SortingValue] desc");
        }

        /// <summary>
        /// 指定条件查询配送方式
        /// </summary>
        public DataSet SearchDeliveryMode(Entity.DeliveryMode dm)
        {
            return null;
        }

        /// <summary>
        /// 获取配送方式的名称
        /// </summary>
        public string GetDeliveryModeNameByAutoId(Entity.DeliveryMode dm)
        {
            // Reads only the name column for one AutoId and returns it as a string instead of a
            // DataSet.
            builder = new StringBuilder();
            builder.Append("Select [DeliveryModeName] from MisaZo_DeliveryMode ");
            builder.Append("where [AutoId]=?AutoId");
            MySqlParameter[] parameters ={
                                    MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,dm.AutoId)
                                    };
            // RunParamedSqlGetFirstCellValue returns a single object, the value of the first cell
            // of the result.
            Object obj = MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameters);
            // A null result becomes string.Empty, so callers get "" both when no row matches and
            // when the name itself is empty. If the helper returns DBNull, its ToString also
            // yields "".
            return obj == null ? string.Empty : obj.ToString();

        }
        #endregion
        #region Field module
        #region Field system
        #region ConfigController
        /// <summary>
        /// 增加Model
        /// </summary>
        public int AddConfigController(Entity.ConfigController cc)
        {
            // Inserts one configuration row holding site-wide switches, a few numeric limits, a
            // close reason and a language code.
            builder = new StringBuilder();
            builder.Append("Insert Into MisaZo_ConfigController(");
            // The column names here and the placeholders in the values part are split across
            // matching lines in the same order, so a column added to one side must be added at the
            // same point on the other.
            builder.Append("[CloseReason],[CommentOpen],[CouponOpen],[DepositsConversionOpen],[FriendsLinkOpen],[InvoiceOpen],[IsAutoUpdating],[IsMagazineSubscribeOpen],");
            builder.Append("[IsMustVerify],[IsNeedEnroll],[IsPromotionOpen],[IsRecommendOpen],[IsShowShopNotice],[IsSiteOpen],[Languages],[LoginMistakeLimitsOpen],");
            builder.Append("[MemberUpgradePattern],[MessageLeavingOpen],[PointConversionOpen],[PromotionPointNum],[ReceivingAddCeiling],[ReceivingTime],[RecommendedPointNum],");
            builder.Append("[SubscribeConfirm],[TransferToShopPageOpen],[UIRightClickOpen],[UnsubscribeConfirmOpen],[UnsubscribeType],[UserPaymentOpen],[UserPaymentTime],");
            builder.Append("[UserUpgradeOpen],[VoteSystemOpen]) values(");
            builder.Append("?CloseReason,?CommentOpen,?CouponOpen,?DepositsConversionOpen,?FriendsLinkOpen,?InvoiceOpen,?IsAutoUpdating,?IsMagazineSubscribeOpen,");
            builder.Append("?IsMustVerify,?IsNeedEnroll,?IsPromotionOpen,?IsRecommendOpen,?IsShowShopNotice,?IsSiteOpen,?Languages,?LoginMistakeLimitsOpen,");
            builder.Append("?MemberUpgradePattern,?MessageLeavingOpen,?PointConversionOpen,?PromotionPointNum,?ReceivingAddCeiling,?ReceivingTime,?RecommendedPointNum,");
            builder.Append("?SubscribeConfirm,?TransferToShopPageOpen,?UIRightClickOpen,?UnsubscribeConfirmOpen,?UnsubscribeType,?UserPaymentOpen,?UserPaymentTime,");
            builder.Append("?UserUpgradeOpen,?VoteSystemOpen)");
            // Most values are bound as Bit flags. PromotionPointNum, ReceivingAddCeiling,
            // RecommendedPointNum and UserPaymentTime are Int32, and CloseReason allows up to 500
            // characters.
            MySqlParameter[] parameters ={            
                                    MySqlHelper.MakeInParam("?CloseReason",MySqlDbType.VarChar,500,cc.CloseReason),
                                    MySqlHelper.MakeInParam("?CommentOpen",MySqlDbType.Bit,2,cc.CommentOpen),
                                    MySqlHelper.MakeInParam("?CouponOpen",MySqlDbType.Bit,2,cc.CouponOpen),
                                    MySqlHelper.MakeInParam("?DepositsConversionOpen",MySqlDbType.Bit,2,cc.DepositsConversionOpen),
                                    MySqlHelper.MakeInParam("?FriendsLinkOpen",MySqlDbType.Bit,2,cc.FriendsLinkOpen),
                                    MySqlHelper.MakeInParam("?InvoiceOpen",MySqlDbType.Bit,2,cc.InvoiceOpen),
                                    MySqlHelper.MakeInParam("?IsAutoUpdating",MySqlDbType.Bit,2,cc.IsAutoUpdating),
                                    MySqlHelper.MakeInParam("?IsMagazineSubscribeOpen",MySqlDbType.Bit,2,cc.IsMagazineSubscribeOpen), 
                                    MySqlHelper.MakeInParam("?IsMustVerify",MySqlDbType.Bit,2,cc.IsMustVerify), 
                                    MySqlHelper.MakeInParam("?IsNeedEnroll",MySqlDbType.Bit,2,cc.IsNeedEnroll),	
                                    MySqlHelper.MakeInParam("?IsPromotionOpen",MySqlDbType.Bit,2,cc.IsPromotionOpen),
                                    MySqlHelper.MakeInParam("?IsRecommendOpen",MySqlDbType.Bit,2,cc.IsRecommendOpen),
                                    MySqlHelper.MakeInParam("?IsShowShopNotice",MySqlDbType.Bit,2,cc.IsShowShopNotice),	
                                    MySqlHelper.MakeInParam("?IsSiteOpen",MySqlDbType.Bit,2,cc.IsSiteOpen),
                                    MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,cc.Languages), 
                                    MySqlHelper.MakeInParam("?LoginMistakelimitsOpen",MySqlDbType.Bit,2,cc.LoginMistakeLimitsOpen),
                                    MySqlHelper.MakeInParam("?MemberUpgradePattern",MySqlDbType.Bit,2,cc.MemberUpgradePattern),
                                    MySqlHelper.MakeInParam("?MessageleavingOpen",MySqlDbType.Bit,2,cc.MessageLeavingOpen), 
                                    MySqlHelper.MakeInParam("?PointConversionOpen",MySqlDbType.Bit,2,cc.PointConversionOpen),   
                                    MySqlHelper.MakeInParam("?PromotionPointNum",MySqlDbType.Int32,4,cc.PromotionPointNum), 
                                    MySqlHelper.MakeInParam("?ReceivingAddCeiling",MySqlDbType.Int32,4,cc.ReceivingAddCeiling), 
                                    MySqlHelper.MakeInParam("?ReceivingTime",MySqlDbType.Bit,2,cc.ReceivingTime), 	
                                    MySqlHelper.MakeInParam("?RecommendedPointNum",MySqlDbType.Int32,4,cc.RecommendedPointNum), 
                                    MySqlHelper.MakeInParam("?SubscribeConfirm",MySqlDbType.Bit,2,cc.SubscribeConfirm),	
                                    MySqlHelper.MakeInParam("?TransferToShopPageOpen",MySqlDbType.Bit,2,cc.TransferToShopPageOpen),
                                    MySqlHelper.MakeInParam("?UIRightClickOpen",MySqlDbType.Bit,2,cc.UIRightClickOpen),
                                    MySqlHelper.MakeInParam("?UnsubscribeConfirmOpen",MySqlDbType.Bit,2,cc.UnsubscribeConfirmOpen),
                                    MySqlHelper.MakeInParam("?UnsubscribeType",MySqlDbType.Bit,2,cc.UnsubscribeType),
                                    MySqlHelper.MakeInParam("?UserPaymentOpen",MySqlDbType.Bit,2,cc.UserPaymentOpen), 
                                    MySqlHelper.MakeInParam("?UserPaymentTime",MySqlDbType.Int32,4,cc.UserPaymentTime),	
                                    MySqlHelper.MakeInParam("?UserUpgradeOpen",MySqlDbType.Bit,2,cc.UserUpgradeOpen),
                                    MySqlHelper.MakeInParam("?VoteSystemOpen",MySqlDbType.Bit,2,cc.VoteSystemOpen)
                                    };

            // The insert's result is returned through the same affected-row runner as the other
            // writes in this class.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }
        #endregion 
        #endregion 
        #endregion
    }
}
