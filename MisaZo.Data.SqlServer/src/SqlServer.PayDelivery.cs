/*
 * Data access for checkout logistics: shipping methods with their prices and areas, pick-up
 * places, and the location tree. Writes build parameterised insert or update statements in the
 * class's builder member and return the affected row count. Reads return DataSets, either whole
 * filtered lists or pages produced by SqlHelper.SqlBuilder. Shipping methods can be read back in
 * four ways: all of them, by delivery name, by the catch-all area, or by id. Pick-up places can be
 * paged, fetched by id, or searched by partial text. GetLocation walks the area tree one level at
 * a time through ParentId.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Data
{
    public partial class SqlServer
    {
        #region 配送方式(运费)
        /// <summary>
        /// Each call replaces builder with a new StringBuilder, so no SQL text from an earlier call
        /// carries over; only the count of inserted rows is returned, not the new row's AutoId.
        /// </summary>
        public int AddShipingMethod(ShippingMethod sm)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_ShippingMethod([TempId],[DeliveryName],[Methods],[Area],[SinglePrice],[MultiplePrice],[IsDefault],[Remark]) values(@TempId,@DeliveryName,@Methods,@Area,@SinglePrice,@MultiplePrice,@IsDefault,@Remark)");
            SqlParameter[] param = {
                SqlHelper.MakeInParam("@TempId",SqlDbType.Int,4,sm.TempId),
                SqlHelper.MakeInParam("@DeliveryName",SqlDbType.NVarChar,50,sm.DeliveryName),
                SqlHelper.MakeInParam("@Methods",SqlDbType.Int,4,sm.Methods),
                SqlHelper.MakeInParam("@Area",SqlDbType.NVarChar,500,sm.Area),
                SqlHelper.MakeInParam("@SinglePrice",SqlDbType.Decimal,8,sm.SinglePrice),
                SqlHelper.MakeInParam("@MultiplePrice",SqlDbType.Decimal,8,sm.MultiplePrice),
                SqlHelper.MakeInParam("@IsDefault",SqlDbType.Bit,2,sm.IsDefault),
                SqlHelper.MakeInParam("@Remark",SqlDbType.NVarChar,200,sm.Remark)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// Uses the same columns and sizes as the insert, plus AutoId to pick the row; returns 0
        /// when no row has that AutoId.
        /// </summary>
        public int EdtShipingMethod(ShippingMethod sm)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_ShippingMethod set [TempId]=@TempId,[DeliveryName]=@DeliveryName,[Methods]=@Methods,[Area]=@Area,[SinglePrice]=@SinglePrice,[MultiplePrice]=@MultiplePrice,[IsDefault]=@IsDefault,[Remark]=@Remark where [AutoId]=@AutoId");
            SqlParameter[] param = {
                SqlHelper.MakeInParam("@TempId",SqlDbType.Int,4,sm.TempId),
                SqlHelper.MakeInParam("@DeliveryName",SqlDbType.NVarChar,50,sm.DeliveryName),
                SqlHelper.MakeInParam("@Methods",SqlDbType.Int,4,sm.Methods),
                SqlHelper.MakeInParam("@Area",SqlDbType.NVarChar,500,sm.Area),
                SqlHelper.MakeInParam("@SinglePrice",SqlDbType.Decimal,8,sm.SinglePrice),
                SqlHelper.MakeInParam("@MultiplePrice",SqlDbType.Decimal,8,sm.MultiplePrice),
                SqlHelper.MakeInParam("@IsDefault",SqlDbType.Bit,2,sm.IsDefault),
                SqlHelper.MakeInParam("@Remark",SqlDbType.NVarChar,200,sm.Remark),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,sm.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        public int DelShipingMethodByAutoId(int AutoId)
        {
            SqlParameter[] param = { SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("delete from MisaZo_ShippingMethod where [AutoId]=@AutoId", param);
        }
        /// <summary>
        /// Lists every shipping method grouped by [Methods], and within each group in ascending
        /// AutoId.
        /// </summary>
        public DataSet GetAllShipingMethod()
        {
            return SqlHelper.RunSqlGetDataSet("select * from MisaZo_ShippingMethod order by [Methods],[AutoId]");
        }
        /// <summary>
        /// Exact match on the delivery name, so every row with that name comes back whatever its
        /// area, in AutoId order.
        /// </summary>
        public DataSet GetAllShipingMethod(string deliveryName)
        {
            SqlParameter[] param = { SqlHelper.MakeInParam("@DeliveryName",SqlDbType.NVarChar,50,deliveryName) };
            return SqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_ShippingMethod where [DeliveryName]=@DeliveryName order by [AutoId]", param);
        }
        /// <summary>
        /// Returns only rows whose [Area] equals the fixed catch-all name 其它地区 ("other regions"); a
        /// row belongs to this result only if its Area text is exactly that value.
        /// </summary>
        public DataSet GetShipingMethod()
        {
            SqlParameter[] param = { SqlHelper.MakeInParam("@Area",SqlDbType.NVarChar,500,"其它地区") };
            return SqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_ShippingMethod where [Area]=@Area order by [AutoId]", param);
        }
        public DataSet GetShipingMethodByAutoId(int AutoId)
        {
            SqlParameter[] param = { SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId) };
            return SqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_ShippingMethod where [AutoId]=@AutoId", param);
        }
        #endregion

        #region 自提点
        /// <summary>
        /// The numeric AreaId and the Region and CityName texts are stored side by side as passed
        /// in; the search below matches only on the texts.
        /// </summary>
        public int AddPickUpPlace(PickUpPlace pp)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_PickUpPlace([AreaId],[Region],[CityName],[EntityShopName],[Address],[Remarks]) values(@AreaId,@Region,@CityName,@EntityShopName,@Address,@Remarks)");
            SqlParameter[] param = {
                SqlHelper.MakeInParam("@AreaId",SqlDbType.Int,4,pp.AreaId),
                SqlHelper.MakeInParam("@Region",SqlDbType.NVarChar,50,pp.Region),
                SqlHelper.MakeInParam("@CityName",SqlDbType.NVarChar,50,pp.CityName),
                SqlHelper.MakeInParam("@EntityShopName",SqlDbType.NVarChar,100,pp.EntityShopName),
                SqlHelper.MakeInParam("@Address",SqlDbType.NVarChar,200,pp.Address),
                SqlHelper.MakeInParam("@Remarks",SqlDbType.NVarChar,200,pp.Remarks)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        public int EditPickUpPlace(PickUpPlace pp)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_PickUpPlace set [AreaId]=@AreaId,[Region]=@Region,[CityName]=@CityName,[EntityShopName]=@EntityShopName,[Address]=@Address,[Remarks]=@Remarks where [AutoId]=@AutoId");
            SqlParameter[] param = {
                SqlHelper.MakeInParam("@AreaId",SqlDbType.Int,4,pp.AreaId),
                SqlHelper.MakeInParam("@Region",SqlDbType.NVarChar,50,pp.Region),
                SqlHelper.MakeInParam("@CityName",SqlDbType.NVarChar,50,pp.CityName),
                SqlHelper.MakeInParam("@EntityShopName",SqlDbType.NVarChar,100,pp.EntityShopName),
                SqlHelper.MakeInParam("@Address",SqlDbType.NVarChar,200,pp.Address),
                SqlHelper.MakeInParam("@Remarks",SqlDbType.NVarChar,200,pp.Remarks),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,pp.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        public int DelPickUpPlace(int AutoId)
        {
            SqlParameter[] param = { SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("delete from MisaZo_PickUpPlace where [AutoId]=@AutoId", param);
        }
        /// <summary>
        /// Pages through all pick-up places in AutoId order; no where fragment and no parameters
        /// are passed, so the entity supplies only the column list, page size and page index.
        /// </summary>
        public DataSet GetPickUpPlace(PickUpPlace pp)
        {
            return SqlHelper.RunParamedSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_PickUpPlace", pp.ColumnList, null, pp.PageSize, pp.PageIndex, "[AutoId]"), null);
        }
        public DataSet GetPickUpPlace(int AutoId)
        {
            SqlParameter[] param = { SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId) };
            return SqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_PickUpPlace where [AutoId]=@AutoId", param);
        }
        /// <summary>
        /// CityName, Region and EntityShopName must each be non-null, because Trim is called on
        /// them; a value that is empty after trimming adds no filter. The clauses are joined with "
        /// and ", so a place must match every text that is given.
        /// </summary>
        public DataSet SearchPickUpPlace(PickUpPlace pp)
        {
            StringBuilder condition = new StringBuilder();
            List<SqlParameter> param = new List<SqlParameter>();
            if (pp.CityName.Trim().Length > 0)
            {
                condition.Append(" and [CityName] like @CityName");
                // Unlike the recharge card search, the wildcards go into the parameter value here:
                // a CityName of " Hang " becomes "%Hang%" and matches any city name that contains
                // "Hang".
                param.Add(SqlHelper.MakeInParam("@CityName",SqlDbType.NVarChar,50,"%" + pp.CityName.Trim() + "%"));
            }
            if (pp.Region.Trim().Length > 0)
            {
                condition.Append(" and [Region] like @Region");
                param.Add(SqlHelper.MakeInParam("@Region",SqlDbType.NVarChar,50,"%" + pp.Region.Trim() + "%"));
            }
            if (pp.EntityShopName.Trim().Length > 0)
            {
                condition.Append(" and [EntityShopName] like @EntityShopName");
                param.Add(SqlHelper.MakeInParam("@EntityShopName",SqlDbType.NVarChar,100,"%" + pp.EntityShopName.Trim() + "%"));
            }
            // The List keeps the parameters in step with the appended clauses; with no criteria
            // set, the fragment is empty and no parameters are sent.
            return SqlHelper.RunParamedSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_PickUpPlace", pp.ColumnList, condition.ToString(), pp.PageSize, pp.PageIndex, "[AutoId]"), param.ToArray());
        }
        #endregion

        #region 地区
        /// <summary>
        /// Returns only the direct children of parentId, with just AutoId, AreaName and ParentId,
        /// in AutoId order. Walking down the tree takes one call per level, passing a returned
        /// AutoId as the next parentId.
        /// </summary>
        public DataSet GetLocation(int parentId)
        {
            SqlParameter[] param = { SqlHelper.MakeInParam("@ParentId",SqlDbType.Int,4,parentId) };
            return SqlHelper.RunParamedSqlGetDataSet("select [AutoId],[AreaName],[ParentId] from MisaZo_Location where [ParentId]=@ParentId order by [AutoId]", param);
        }
        #endregion
    }
}
