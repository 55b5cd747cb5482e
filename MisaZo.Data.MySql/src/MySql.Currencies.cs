/*
 * Inserts one Currency row into MisaZo_Currency: the column list and ?-named placeholders are
 * built in a fresh StringBuilder, each entity field is bound by MySqlHelper.MakeInParam, and
 * MySqlHelper returns the affected-row count.
 */
using System;
using System.Text;
using MySql.Data.MySqlClient;
using MisaZo.Entity;

namespace MisaZo.Data
{
    public partial class MySql
    {
        /// <summary>
        /// 添加一条货币信息
        /// </summary>
        /// <param name="c">货币实体类</param>
        /// <returns>存储记录数</returns>
        public int AddCurrency(Currency c)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_Currency([CurrencyName],[CurrencyMark],[ExchangeRate],[SortingValue],[Description],[BackRemarks],[AddingTime],[Languages])values");
            builder.Append("(?CurrencyName,?CurrencyMark,?ExchangeRate,?SortingValue,?Description,?BackRemarks,?AddingTime,?Languages)");
            // ExchangeRate is bound as Decimal and AddingTime as Date; each name here must match a
            // placeholder in the VALUES list.
            MySqlParameter[] parm = { MySqlHelper.MakeInParam("?CurrencyName", MySqlDbType.VarChar, 50, c.CurrencyName),
                                      MySqlHelper.MakeInParam("?CurrencyMark", MySqlDbType.VarChar, 50, c.CurrencyMark),
                                      MySqlHelper.MakeInParam("?ExchangeRate", MySqlDbType.Decimal, 9, c.ExchangeRate),
                                      MySqlHelper.MakeInParam("?SortingValue", MySqlDbType.Int32, 4, c.SortingValue),
                                      MySqlHelper.MakeInParam("?Description", MySqlDbType.VarChar, 100, c.Description),
                                      MySqlHelper.MakeInParam("?BackRemarks", MySqlDbType.VarChar, 200, c.BackRemarks),
                                      MySqlHelper.MakeInParam("?AddingTime", MySqlDbType.Date, 4, c.AddingTime),
                                      MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, c.Languages) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }
    }
}
