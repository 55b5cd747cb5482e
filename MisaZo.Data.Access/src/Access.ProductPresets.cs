/*
 * Maintains product default settings in MisaZo_ProInitialData, choosing rows by Languages rather
 * than by AutoId. Add and Edit bind the same seventeen values from a ProInitialData entity, and
 * Edit uses Languages as the row key. Delete also removes rows by Languages. Reads go through
 * AccessHelper.SqlBuilder with the entity's column list and paging values, and each method
 * rebuilds the shared builder field before running its SQL.
 */
using System;
using System.Text;
using MisaZo.Entity;
using System.Data;
using System.Data.OleDb;

namespace MisaZo.Data
{
    public partial class Access
    {
        /// <summary>
        /// 添加产品初始化数据
        /// </summary>
        /// <param name="pid">产品初始化数据实体类</param>
        /// <returns>int</returns>
        public int AddProInitialData(ProInitialData pid)
        {
            builder = new StringBuilder();
            // The column list and the VALUES list are split across several Append calls. The
            // pieces must keep the same column order as the placeholders, and each piece relies on
            // the spaces and commas at its edges to join into valid SQL.
            builder.Append("INSERT INTO MisaZo_ProInitialData ( ");
            builder.Append("[BuyNumber] ,[ShowBuyNumber] ,[ClickNumber] ,[ShowClickNumber] ,");
            builder.Append("[DonatePoint] ,[IsDonatePoint] ,[DeductPoint] ,[IsDeductPoint] ,");
            builder.Append("[StockAlertNum] ,[PricesCalculationType] ,[MarketPrice] ,");
            builder.Append("[ShowSelfPrice] ,[ShowMarketPrice] ,[ShowProAmount] ,");
            builder.Append("[ShowProWeight] ,[ShowProPoint] ,[Languages] ) ");
            builder.Append("VALUES (@BuyNumber,@ShowBuyNumber,@ClickNumber,@ShowClickNumber,@DonatePoint,");
            builder.Append("@IsDonatePoint,@DeductPoint,@IsDeductPoint,@StockAlertNum,@PricesCalculationType,");
            builder.Append("@MarketPrice,@ShowSelfPrice,@ShowMarketPrice,@ShowProAmount,@ShowProWeight,");
            builder.Append("@ShowProPoint,@Languages)");
            // Parameters are bound by position, so this array lists the seventeen values in the
            // exact order of the VALUES placeholders, ending with @Languages.
            OleDbParameter[] prams = {
                                         AccessHelper.MakeInParam("@BuyNumber", OleDbType.Integer, 4, pid.BuyNumber),
                                         AccessHelper.MakeInParam("@ShowBuyNumber", OleDbType.Boolean, 2, pid.ShowBuyNumber),
                                         AccessHelper.MakeInParam("@ClickNumber", OleDbType.Integer, 4, pid.ClickNumber),
                                         AccessHelper.MakeInParam("@ShowClickNumber", OleDbType.Boolean, 2, pid.ShowClickNumber),
                                         AccessHelper.MakeInParam("@DonatePoint", OleDbType.Integer, 4, pid.DonatePoint),
                                         AccessHelper.MakeInParam("@IsDonatePoint", OleDbType.Boolean, 2, pid.IsDonatePoint),
                                         AccessHelper.MakeInParam("@DeductPoint", OleDbType.Integer, 4, pid.DeductPoint),
                                         AccessHelper.MakeInParam("@IsDeductPoint", OleDbType.Boolean, 2, pid.IsDeductPoint),
                                         AccessHelper.MakeInParam("@StockAlertNum", OleDbType.Integer, 4, pid.StockAlertNum),
                                         AccessHelper.MakeInParam("@PricesCalculationType", OleDbType.Boolean, 2, pid.PricesCalculationType),
                                         AccessHelper.MakeInParam("@MarketPrice", OleDbType.Currency, 9, pid.MarketPrice),
                                         AccessHelper.MakeInParam("@ShowSelfPrice", OleDbType.Boolean, 2, pid.ShowSelfPrice),
                                         AccessHelper.MakeInParam("@ShowMarketPrice", OleDbType.Boolean, 2, pid.ShowMarketPrice),
                                         AccessHelper.MakeInParam("@ShowProAmount", OleDbType.Boolean, 2, pid.ShowProAmount),
                                         AccessHelper.MakeInParam("@ShowProWeight", OleDbType.Boolean, 2, pid.ShowProWeight),
                                         AccessHelper.MakeInParam("@ShowProPoint", OleDbType.Boolean, 2, pid.ShowProPoint),
                                         AccessHelper.MakeInParam("@Languages", OleDbType.VarChar, 20, pid.Languages)
                                     };
            // Returns the inserted row count. If a Languages value gets more than one row, later
            // Edit and Delete calls for that value act on all of those rows.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 编辑产品初始化数据
        /// </summary>
        /// <param name="pid">产品初始化数据实体类</param>
        /// <returns>int</returns>
        public int EditProInitialData(ProInitialData pid)
        {
            builder = new StringBuilder();
            // Overwrites all sixteen setting columns of every row whose Languages equals
            // pid.Languages. Languages itself appears only in the WHERE clause and is never
            // changed.
            builder.Append("UPDATE MisaZo_ProInitialData set ");
            builder.Append("[BuyNumber] =@BuyNumber,[ShowBuyNumber] =@ShowBuyNumber,[ClickNumber] =@ClickNumber,");
            builder.Append("[ShowClickNumber] =@ShowClickNumber,[DonatePoint] =@DonatePoint,[IsDonatePoint] =@IsDonatePoint,");
            builder.Append("[DeductPoint] =@DeductPoint,[IsDeductPoint] =@IsDeductPoint,[StockAlertNum] =@StockAlertNum,");
            builder.Append("[PricesCalculationType] =@PricesCalculationType,[MarketPrice] =@MarketPrice,[ShowSelfPrice] =@ShowSelfPrice,");
            builder.Append("[ShowMarketPrice] =@ShowMarketPrice,[ShowProAmount] =@ShowProAmount,[ShowProWeight] =@ShowProWeight,");
            builder.Append("[ShowProPoint] =@ShowProPoint WHERE [Languages]=@Languages");
            // The order matches the SET list, with @Languages last because the WHERE placeholder
            // comes after every SET placeholder; any other order would write values into the wrong
            // columns.
            OleDbParameter[] prams = {
                                         AccessHelper.MakeInParam("@BuyNumber", OleDbType.Integer, 4, pid.BuyNumber),
                                         AccessHelper.MakeInParam("@ShowBuyNumber", OleDbType.Boolean, 2, pid.ShowBuyNumber),
                                         AccessHelper.MakeInParam("@ClickNumber", OleDbType.Integer, 4, pid.ClickNumber),
                                         AccessHelper.MakeInParam("@ShowClickNumber", OleDbType.Boolean, 2, pid.ShowClickNumber),
                                         AccessHelper.MakeInParam("@DonatePoint", OleDbType.Integer, 4, pid.DonatePoint),
                                         AccessHelper.MakeInParam("@IsDonatePoint", OleDbType.Boolean, 2, pid.IsDonatePoint),
                                         AccessHelper.MakeInParam("@DeductPoint", OleDbType.Integer, 4, pid.DeductPoint),
                                         AccessHelper.MakeInParam("@IsDeductPoint", OleDbType.Boolean, 2, pid.IsDeductPoint),
                                         AccessHelper.MakeInParam("@StockAlertNum", OleDbType.Integer, 4, pid.StockAlertNum),
                                         AccessHelper.MakeInParam("@PricesCalculationType", OleDbType.Boolean, 2, pid.PricesCalculationType),
                                         AccessHelper.MakeInParam("@MarketPrice", OleDbType.Currency, 9, pid.MarketPrice),
                                         AccessHelper.MakeInParam("@ShowSelfPrice", OleDbType.Boolean, 2, pid.ShowSelfPrice),
                                         AccessHelper.MakeInParam("@ShowMarketPrice", OleDbType.Boolean, 2, pid.ShowMarketPrice),
                                         AccessHelper.MakeInParam("@ShowProAmount", OleDbType.Boolean, 2, pid.ShowProAmount),
                                         AccessHelper.MakeInParam("@ShowProWeight", OleDbType.Boolean, 2, pid.ShowProWeight),
                                         AccessHelper.MakeInParam("@ShowProPoint", OleDbType.Boolean, 2, pid.ShowProPoint),
                                         AccessHelper.MakeInParam("@Languages", OleDbType.VarChar, 20, pid.Languages)
                                     };
            // Returns 0 when no row has that Languages value, since an UPDATE that matches nothing
            // is not an error.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }

        /// <summary>
        /// 获得产品初始化数据
        /// </summary>
        /// <param name="pid">产品初始化数据实体类</param>
        /// <returns>DataSet</returns>
        public DataSet GetProInitialData(ProInitialData pid)
        {
            builder = new StringBuilder();
            // No language filter is applied. SqlBuilder gets a null condition, so the result is a
            // page of all language rows shaped by pid.ColumnList, PageSize and PageIndex.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_ProInitialData", pid.ColumnList, null, pid.PageSize, pid.PageIndex, "[AutoId]"));
            // The parameterless helper is used because this statement has no placeholders.
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 删除产品初始化数据
        /// </summary>
        /// <param name="pid">产品初始化数据实体类</param>
        /// <returns>int</returns>
        public int DelProInitialData(ProInitialData pid)
        {
            builder = new StringBuilder();
            // Removes every row for the given language and returns how many were deleted, which is
            // 0 when none matched.
            builder.Append("Delete From MisaZo_ProInitialData Where Languages=@Languages");
            // Only pid.Languages is read from the entity.
            OleDbParameter[] prams = {
                                         AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,pid.Languages)
                                     };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), prams);
        }
    }
}
