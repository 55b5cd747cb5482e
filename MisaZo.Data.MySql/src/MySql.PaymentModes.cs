/*
 * Stores and reads payment modes in MisaZo_PaymentMode for the partial MySql data class, and
 * counts orders in MisaZo_OrderInfo that refer to a mode. Each method rebuilds the shared builder
 * field and writes SQL with ?-named placeholders. It binds the values with MySqlHelper.MakeInParam
 * and runs the pair through a MySqlHelper method that returns an affected-row count, a DataSet or
 * a single first cell. Add and edit stamp their time column from DateTime.Now, so those values
 * never come from the entity. The unpaged lists are ordered by SortingValue, highest first.
 */
using System;
using System.Text;
using MisaZo.Entity;
using System.Data;
using MySql.Data.MySqlClient;
using MisaZo.Common;

namespace MisaZo.Data
{
    /// <summary>
    /// 支付方式DB操作接口实现类(DBMySql实现)
    /// </summary>
    public partial class MySql
    {
        #region 增删改
        /// <summary>
        /// 增加支付方式
        /// </summary>
        /// <param name="Pm">支付方式实体类</param>
        /// <returns>int成功标识</returns>
        public int AddPaymentMode(PaymentMode pm)
        {
            builder = new StringBuilder();
            // The column list here and the placeholder list in the next Append must keep the same
            // order and count, twelve each, since they are matched by position.
            builder.Append("insert into MisaZo_PaymentMode([PaymentModeName],[SortingValue],[PaymentModeDetails],[BackRemarks],[AddingTime],[IsOpen],[Languages],[AccountId],[Payee],[BankName],[BankLogo],[SmallBankLogo])values(");
            builder.Append("?PaymentModeName,?SortingValue,?PaymentModeDetails,?BackRemarks,?AddingTime,?IsOpen,?Languages,?AccountId,?Payee,?BankName,?BankLogo,?SmallBankLogo)");
            // AddingTime takes DateTime.Now rather than a value from the entity, so any time set
            // on pm is ignored; the sizes such as 50 and 500 set each parameter's length.
            MySqlParameter[] parameters = new MySqlParameter[]{ 
                MySqlHelper.MakeInParam("?PaymentModeName",MySqlDbType.VarChar,50,pm.PaymentModeName),
                MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,pm.SortingValue),   
                MySqlHelper.MakeInParam("?PaymentModeDetails",MySqlDbType.VarChar,500,pm.PaymentModeDetails),
                MySqlHelper.MakeInParam("?BackRemarks",MySqlDbType.VarChar,200,pm.BackRemarks),
                MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,0,System.DateTime.Now),
                MySqlHelper.MakeInParam("?IsOpen",MySqlDbType.Bit,2,pm.IsOpen),
                MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,pm.Languages),
                MySqlHelper.MakeInParam("?AccountId",MySqlDbType.VarChar,50,pm.AccountId),
                MySqlHelper.MakeInParam("?Payee",MySqlDbType.VarChar,50,pm.Payee),
                MySqlHelper.MakeInParam("?BankName",MySqlDbType.VarChar,50,pm.BankName),
                MySqlHelper.MakeInParam("?BankLogo",MySqlDbType.VarChar,100,pm.BankLogo),
                MySqlHelper.MakeInParam("?SmallBankLogo",MySqlDbType.VarChar,100,pm.SmallBankLogo)
            };
            // Returns the affected-row count, 1 when the mode was inserted.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }
        /// <summary>
        /// 修改支付方式
        /// </summary>
        /// <param name="Pm">支付方式实体类</param>
        /// <returns>int成功标识</returns>
        public int EditPaymentMode(PaymentMode pm)
        {
            builder = new StringBuilder();
            // Languages is not in this SET list, so an edit keeps the mode's language; AddingTime
            // stays as stored and AlteringTime is set to now instead.
            builder.Append("update MisaZo_PaymentMode set [PaymentModeName]=?PaymentModeName,[SortingValue]=?SortingValue,");
            builder.Append("[PaymentModeDetails]=?PaymentModeDetails,[BackRemarks]=?BackRemarks,[AlteringTime]=?AlteringTime,[IsOpen]=?IsOpen,[AccountId]=?AccountId,[Payee]=?Payee,[BankName]=?BankName,[BankLogo]=?BankLogo,[SmallBankLogo]=?SmallBankLogo where [AutoId]=?AutoId");
            // Twelve parameters: the eleven SET columns plus the AutoId used in the WHERE clause.
            MySqlParameter[] parameters = new MySqlParameter[]{ 
                MySqlHelper.MakeInParam("?PaymentModeName",MySqlDbType.VarChar,50,pm.PaymentModeName),
                MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,pm.SortingValue),
                MySqlHelper.MakeInParam("?PaymentModeDetails",MySqlDbType.VarChar,500,pm.PaymentModeDetails),
                MySqlHelper.MakeInParam("?BackRemarks",MySqlDbType.VarChar,200,pm.BackRemarks),
                MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,0,System.DateTime.Now),
                MySqlHelper.MakeInParam("?IsOpen",MySqlDbType.Bit,2,pm.IsOpen),
                MySqlHelper.MakeInParam("?AccountId",MySqlDbType.VarChar,50,pm.AccountId),
                MySqlHelper.MakeInParam("?Payee",MySqlDbType.VarChar,50,pm.Payee),
                MySqlHelper.MakeInParam("?BankName",MySqlDbType.VarChar,50,pm.BankName),
                MySqlHelper.MakeInParam("?BankLogo",MySqlDbType.VarChar,100,pm.BankLogo),
                MySqlHelper.MakeInParam("?SmallBankLogo",MySqlDbType.VarChar,100,pm.SmallBankLogo),
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,pm.AutoId)
            };
            // A return of 0 means no row had that AutoId.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }
        /// <summary>
        /// 删除支付方式
        /// </summary>
        /// <param name="Pm">支付方式实体类</param>
        /// <returns>int成功标识</returns>
        public int DelPaymentMode(PaymentMode pm)
        {
            builder = new StringBuilder();
            // This delete does not consult the order count from CheckPMExistsInOrderInfo; that
            // count comes only from a separate call.
            builder.Append("delete from MisaZo_PaymentMode where [AutoId]=?AutoId");
            MySqlParameter[] parameters = new MySqlParameter[]{ 
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,pm.AutoId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }
        #endregion

        #region 查询
        /// <summary>
        /// 获得支付方式
        /// </summary>
        /// <param name="Pm">支付方式实体类</param>
        /// <returns>DataSet结果集</returns>
        public DataSet GetPaymentMode(PaymentMode pm)
        {
            builder = new StringBuilder();
            // A positive AutoId narrows the paged query to that row; 0 or less leaves the filter
            // null and pages through all modes keyed on [SortingValue], using PageSize and
            // PageIndex from the entity.
            builder.Append(MySqlHelper.SqlBuilder("MisaZo_PaymentMode", pm.ColumnList, pm.AutoId > 0 ? " and [AutoId]=?AutoId" : null, pm.PageSize, pm.PageIndex, "[SortingValue]"));
            // ?AutoId is bound even when the filter text is null and never refers to it.
            MySqlParameter[] parameters = new MySqlParameter[] { 
                 MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,pm.AutoId)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }
        /// <summary>
        /// 获得支付方式
        /// </summary>
        /// <param name="Languages">语言语种</param>
        /// <returns>DataSet结果集</returns>
        public DataSet GetPaymentMode(string Languages)
        {
            builder = new StringBuilder();
            // Highest SortingValue first, limited to one language.
            builder.Append("select * from MisaZo_PaymentMode where [Languages]=?Languages order by [SortingValue] desc");
            MySqlParameter[] parameters = new MySqlParameter[] { 
                 MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,Languages)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
        }
        /// <summary>
        /// 获得支付方式
        /// </summary>
        /// <returns>DataSet结果集</returns>
        public DataSet GetPaymentMode()
        {
            // Same order as the language list, but across every language.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_PaymentMode order by [SortingValue] desc");
        }
        /// <summary>
        /// 搜索支付方式
        /// </summary>
        /// <param name="Pm">支付方式实体类</param>
        /// <returns>DataSet结果集</returns>
        public DataSet SearchPaymentMode(PaymentMode pm)
        {
            return null;
        }
        /// <summary>
        /// 获得支付方式名称
        /// </summary>
        /// <param name="Pm">支付方式实体类</param>
        /// <returns>string支付方式名称</returns>
        public string GetPayModeNameByAutoId(PaymentMode pm)
        {
            builder = new StringBuilder();
            builder.Append("Select [PaymentModeName] from MisaZo_PaymentMode where [AutoId]=?AutoId");
            MySqlParameter[] parameters = new MySqlParameter[]{ 
                  MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,pm.AutoId)
            };
            object obj = null;
            // Yields the PaymentModeName of the row with the given AutoId, read as the first cell
            // of the result.
            obj = MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameters);
            // A missing row gives an empty string through the null check; a NULL name arrives as
            // DBNull, whose ToString is also empty, so callers cannot tell the two apart.
            return obj == null ? string.Empty : obj.ToString();
        }
        /// <summary>
        /// 检查某支付方式标识 是否出现在订单信息表中
        /// </summary>
        /// <param name="Pm">支付方式实体类</param>
        /// <returns>int成功标识</returns>
        public int CheckPMExistsInOrderInfo(PaymentMode pm)
        {
            builder = new StringBuilder();
            // Only orders with IsPayByCard=1 are counted, so orders that use this PayModeId with
            // any other IsPayByCard value are not included.
            builder.Append("Select count([autoid]) from MisaZo_OrderInfo where [IsPayByCard]=1 and [PayModeId]=?paymodeid");
            MySqlParameter[] parameters = new MySqlParameter[] { 
                 MySqlHelper.MakeInParam("?paymodeid",MySqlDbType.Int32,4,pm.AutoId)
            };
            // A count query returns one row, so the cell is the number of matching orders.
            object obj = MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameters);
            // Null and DBNull both map to 0; otherwise Convert.ToInt32 turns the count, which the
            // driver may return as a 64-bit value, into an int, so three orders using AutoId 5
            // give 3.
            return obj == null || obj == DBNull.Value ? 0 : Convert.ToInt32(obj);
        }
        #endregion
    }
}
