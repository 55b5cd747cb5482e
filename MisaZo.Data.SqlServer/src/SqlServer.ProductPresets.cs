/*
 * Holds per-language preset values for products in MisaZo_ProInitialData: counts, point settings,
 * a stock alert level, a market price and a set of show flags. Add inserts a row, while Edit and
 * Del find rows by the Languages column, so the language value acts as the key for those two. Get
 * returns a paged DataSet through SqlHelper.SqlBuilder with no filter and no sort. Each method
 * replaces the builder field before building its statement.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Entity;
using System.Data.SqlClient;
namespace MisaZo.Data
{
    /// <summary>
    /// SqlServer数据提供类：产品的预设数据
    /// </summary>
    public partial class SqlServer : IDataProvider
    {
        #region 添加
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public int AddProInitialData(ProInitialData pid)
        {
            // The insert does not check for an existing row with the same Languages value; after a
            // second add for one language, Edit and Del act on both rows at once.
            builder = new System.Text.StringBuilder();
            builder.Append("INSERT INTO MisaZo_ProInitialData ( ");
            builder.Append("[BuyNumber] ,[ShowBuyNumber] ,[ClickNumber] ,[ShowClickNumber] ,");
            builder.Append("[DonatePoint] ,[IsDonatePoint] ,[DeductPoint] ,[IsDeductPoint] ,");
            builder.Append("[StockAlertNum] ,[PricesCalculationType] ,[MarketPrice] ,");
            builder.Append("[ShowSelfPrice] ,[ShowMarketPrice] ,[ShowProAmount] ,");
            builder.Append("[ShowProWeight] ,[ShowProPoint] ,[Languages] ) ");
            builder.Append("VALUES (@BuyNumber,@ShowBuyNumber,@ClickNumber,@ShowClickNumber,@DonatePoint,@IsDonatePoint,@DeductPoint,@IsDeductPoint,@StockAlertNum,@PricesCalculationType,@MarketPrice,@ShowSelfPrice,@ShowMarketPrice,@ShowProAmount,@ShowProWeight,@ShowProPoint,@Languages)");
            // Parameter names match the VALUES list one for one; adding a column means adding it
            // to the column list, the VALUES list and this array together.
            SqlParameter[] parameters = {
                SqlHelper.MakeInParam("@BuyNumber",SqlDbType.Int,4,pid.BuyNumber),
                SqlHelper.MakeInParam("@ShowBuyNumber",SqlDbType.Bit,2,pid.ShowBuyNumber),
                SqlHelper.MakeInParam("@ClickNumber",SqlDbType.Int,4,pid.ClickNumber),
                SqlHelper.MakeInParam("@ShowClickNumber",SqlDbType.Bit,2,pid.ShowClickNumber),
                SqlHelper.MakeInParam("@DonatePoint",SqlDbType.Int,4,pid.DonatePoint),
                SqlHelper.MakeInParam("@IsDonatePoint",SqlDbType.Bit,2,pid.IsDonatePoint),
                SqlHelper.MakeInParam("@DeductPoint",SqlDbType.Int,4,pid.DeductPoint),
                SqlHelper.MakeInParam("@IsDeductPoint",SqlDbType.Bit,2,pid.IsDeductPoint),
                SqlHelper.MakeInParam("@StockAlertNum",SqlDbType.Int,4,pid.StockAlertNum),
                SqlHelper.MakeInParam("@PricesCalculationType",SqlDbType.Bit,2,pid.PricesCalculationType),
                SqlHelper.MakeInParam("@MarketPrice",SqlDbType.Money,9,pid.MarketPrice),
                SqlHelper.MakeInParam("@ShowSelfPrice",SqlDbType.Bit,2,pid.ShowSelfPrice),
                SqlHelper.MakeInParam("@ShowMarketPrice",SqlDbType.Bit,2,pid.ShowMarketPrice),
                SqlHelper.MakeInParam("@ShowProAmount",SqlDbType.Bit,2,pid.ShowProAmount),
                SqlHelper.MakeInParam("@ShowProWeight",SqlDbType.Bit,2,pid.ShowProWeight),
                SqlHelper.MakeInParam("@ShowProPoint",SqlDbType.Bit,2,pid.ShowProPoint),
                SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,pid.Languages)               
            };
            // Returns the inserted row count, normally 1.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }
        #endregion

        #region 编辑
        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public int EditProInitialData(ProInitialData pid)
        {
            // Every preset column is overwritten from pid, so the caller must fill in all fields,
            // not only the changed ones.
            builder = new System.Text.StringBuilder();
            builder.Append("UPDATE MisaZo_ProInitialData set ");
            builder.Append("[BuyNumber] =@BuyNumber,[ShowBuyNumber] =@ShowBuyNumber,[ClickNumber] =@ClickNumber,");
            builder.Append("[ShowClickNumber] =@ShowClickNumber,[DonatePoint] =@DonatePoint,[IsDonatePoint] =@IsDonatePoint,");
            builder.Append("[DeductPoint] =@DeductPoint,[IsDeductPoint] =@IsDeductPoint,[StockAlertNum] =@StockAlertNum,");
            builder.Append("[PricesCalculationType] =@PricesCalculationType,[MarketPrice] =@MarketPrice,[ShowSelfPrice] =@ShowSelfPrice,");
            builder.Append("[ShowMarketPrice] =@ShowMarketPrice,[ShowProAmount] =@ShowProAmount,[ShowProWeight] =@ShowProWeight,");
            // The WHERE uses Languages, so the update hits every row for that language and returns
            // 0 when the language has no row yet; a caller then has to add instead.
            builder.Append("[ShowProPoint] =@ShowProPoint WHERE [Languages]=@Languages");
            SqlParameter[] parameters = {
                SqlHelper.MakeInParam("@BuyNumber",SqlDbType.Int,4,pid.BuyNumber),
                SqlHelper.MakeInParam("@ShowBuyNumber",SqlDbType.Bit,2,pid.ShowBuyNumber),
                SqlHelper.MakeInParam("@ClickNumber",SqlDbType.Int,4,pid.ClickNumber),
                SqlHelper.MakeInParam("@ShowClickNumber",SqlDbType.Bit,2,pid.ShowClickNumber),
                SqlHelper.MakeInParam("@DonatePoint",SqlDbType.Int,4,pid.DonatePoint),
                SqlHelper.MakeInParam("@IsDonatePoint",SqlDbType.Bit,2,pid.IsDonatePoint),
                SqlHelper.MakeInParam("@DeductPoint",SqlDbType.Int,4,pid.DeductPoint),
                SqlHelper.MakeInParam("@IsDeductPoint",SqlDbType.Bit,2,pid.IsDeductPoint),
                SqlHelper.MakeInParam("@StockAlertNum",SqlDbType.Int,4,pid.StockAlertNum),
                SqlHelper.MakeInParam("@PricesCalculationType",SqlDbType.Bit,2,pid.PricesCalculationType),
                SqlHelper.MakeInParam("@MarketPrice",SqlDbType.Money,9,pid.MarketPrice),
                SqlHelper.MakeInParam("@ShowSelfPrice",SqlDbType.Bit,2,pid.ShowSelfPrice),
                SqlHelper.MakeInParam("@ShowMarketPrice",SqlDbType.Bit,2,pid.ShowMarketPrice),
                SqlHelper.MakeInParam("@ShowProAmount",SqlDbType.Bit,2,pid.ShowProAmount),
                SqlHelper.MakeInParam("@ShowProWeight",SqlDbType.Bit,2,pid.ShowProWeight),
                SqlHelper.MakeInParam("@ShowProPoint",SqlDbType.Bit,2,pid.ShowProPoint),
                SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,pid.Languages)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }
        #endregion

        #region 获取预设值
        /// <summary>
        /// 获取预设值
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public System.Data.DataSet GetProInitialData(ProInitialData pid)
        {
            builder = new System.Text.StringBuilder();
            // With null for both condition and sort, row order is left to SqlHelper.SqlBuilder and
            // the database; pid supplies only the columns and paging.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_ProInitialData", pid.ColumnList, null, pid.PageSize, pid.PageIndex, null));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        #endregion

        #region 删除预设值
        /// <summary>
        /// 删除预设值
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public int DelProInitialData(ProInitialData pid)
        {
            builder = new System.Text.StringBuilder();
            // Removes every preset row for pid.Languages and returns how many were removed.
            builder.Append("Delete From MisaZo_ProInitialData Where Languages=@Languages");
            SqlParameter[] parameters = { SqlHelper.MakeInParam("@Languages", SqlDbType.NVarChar, 20, pid.Languages) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }
        #endregion
    }
}
