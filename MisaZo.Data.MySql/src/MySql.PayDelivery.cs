/*
 * Data access for shipping methods (freight), pick-up places and the location tree. Shipping and
 * pick-up rows each have add, edit, delete and lookup by [AutoId]. Writes bind the entity's fields
 * with MySqlHelper.MakeInParam and return the RunParamedSqlReturnAffectedRowNum result. List
 * methods either order by a fixed column or pass the entity's paging values to
 * MySqlHelper.SqlBuilder. GetLocation walks the location tree one level at a time by returning the
 * children of a given parent.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Data
{
    public partial class MySql
    {
        #region 配送方式(运费)
        public int AddShipingMethod(ShippingMethod sm)
        {
            builder = new StringBuilder();
            // MySqlClient binds parameters by their ?name in the SQL text, so each name in the
            // VALUES list must match one entry in the array below.
            builder.Append("insert into MisaZo_ShippingMethod([TempId],[DeliveryName],[Methods],[Area],[SinglePrice],[MultiplePrice],[IsDefault],[Remark]) values(?TempId,?DeliveryName,?Methods,?Area,?SinglePrice,?MultiplePrice,?IsDefault,?Remark)");
            MySqlParameter[] param = {
                MySqlHelper.MakeInParam("?TempId",MySqlDbType.Int32,4,sm.TempId),
                MySqlHelper.MakeInParam("?DeliveryName",MySqlDbType.VarChar,50,sm.DeliveryName),
                MySqlHelper.MakeInParam("?Methods",MySqlDbType.Int32,4,sm.Methods),
                MySqlHelper.MakeInParam("?Area",MySqlDbType.VarChar,500,sm.Area),
                MySqlHelper.MakeInParam("?SinglePrice",MySqlDbType.Decimal,8,sm.SinglePrice),
                MySqlHelper.MakeInParam("?MultiplePrice",MySqlDbType.Decimal,8,sm.MultiplePrice),
                MySqlHelper.MakeInParam("?IsDefault",MySqlDbType.Bit,2,sm.IsDefault),
                MySqlHelper.MakeInParam("?Remark",MySqlDbType.VarChar,200,sm.Remark)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// Rewrites all eight editable columns of the row whose [AutoId] is sm.AutoId. Any field
        /// left at its default on sm overwrites the stored value.
        /// </summary>
        public int EdtShipingMethod(ShippingMethod sm)
        {
            builder = new StringBuilder();
            // The WHERE key is the last parameter, sm.AutoId; an AutoId that matches no row
            // changes nothing.
            builder.Append("update MisaZo_ShippingMethod set [TempId]=?TempId,[DeliveryName]=?DeliveryName,[Methods]=?Methods,[Area]=?Area,[SinglePrice]=?SinglePrice,[MultiplePrice]=?MultiplePrice,[IsDefault]=?IsDefault,[Remark]=?Remark where [AutoId]=?AutoId");
            MySqlParameter[] param = {
                MySqlHelper.MakeInParam("?TempId",MySqlDbType.Int32,4,sm.TempId),
                MySqlHelper.MakeInParam("?DeliveryName",MySqlDbType.VarChar,50,sm.DeliveryName),
                MySqlHelper.MakeInParam("?Methods",MySqlDbType.Int32,4,sm.Methods),
                MySqlHelper.MakeInParam("?Area",MySqlDbType.VarChar,500,sm.Area),
                MySqlHelper.MakeInParam("?SinglePrice",MySqlDbType.Decimal,8,sm.SinglePrice),
                MySqlHelper.MakeInParam("?MultiplePrice",MySqlDbType.Decimal,8,sm.MultiplePrice),
                MySqlHelper.MakeInParam("?IsDefault",MySqlDbType.Bit,2,sm.IsDefault),
                MySqlHelper.MakeInParam("?Remark",MySqlDbType.VarChar,200,sm.Remark),
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,sm.AutoId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        public int DelShipingMethodByAutoId(int AutoId)
        {
            MySqlParameter[] param = { MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("delete from MisaZo_ShippingMethod where [AutoId]=?AutoId", param);
        }
        public DataSet GetAllShipingMethod()
        {
            // Ordering by [Methods] first and [AutoId] second groups rows of the same method
            // together, with the lowest AutoId first within each group.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_ShippingMethod order by [Methods],[AutoId]");
        }
        public DataSet GetAllShipingMethod(string deliveryName)
        {
            MySqlParameter[] param = { MySqlHelper.MakeInParam("?DeliveryName",MySqlDbType.VarChar,50,deliveryName) };
            // DeliveryName must match exactly; rows come back in [AutoId] order.
            return MySqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_ShippingMethod where [DeliveryName]=?DeliveryName order by [AutoId]", param);
        }
        public DataSet GetShipingMethod()
        {
            // Area is bound to the fixed text 其它地区 ('other areas'), so only shipping rows stored
            // under exactly that area name are returned.
            MySqlParameter[] param = { MySqlHelper.MakeInParam("?Area",MySqlDbType.VarChar,500,"其它地区") };
            return MySqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_ShippingMethod where [Area]=?Area order by [AutoId]", param);
        }
        public DataSet GetShipingMethodByAutoId(int AutoId)
        {
            MySqlParameter[] param = { MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId) };
            return MySqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_ShippingMethod where [AutoId]=?AutoId", param);
        }
        #endregion

        #region 自提点
        public int AddPickUpPlace(PickUpPlace pp)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_PickUpPlace([AreaId],[Region],[CityName],[EntityShopName],[Address],[Remarks]) values(?AreaId,?Region,?CityName,?EntityShopName,?Address,?Remarks)");
            MySqlParameter[] param = {
                MySqlHelper.MakeInParam("?AreaId",MySqlDbType.Int32,4,pp.AreaId),
                MySqlHelper.MakeInParam("?Region",MySqlDbType.VarChar,50,pp.Region),
                MySqlHelper.MakeInParam("?CityName",MySqlDbType.VarChar,50,pp.CityName),
                MySqlHelper.MakeInParam("?EntityShopName",MySqlDbType.VarChar,100,pp.EntityShopName),
                MySqlHelper.MakeInParam("?Address",MySqlDbType.VarChar,200,pp.Address),
                MySqlHelper.MakeInParam("?Remarks",MySqlDbType.VarChar,200,pp.Remarks)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// Overwrites all six descriptive columns of the row with pp.AutoId, including Remarks,
        /// even when the entity leaves it empty.
        /// </summary>
        public int EditPickUpPlace(PickUpPlace pp)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_PickUpPlace set [AreaId]=?AreaId,[Region]=?Region,[CityName]=?CityName,[EntityShopName]=?EntityShopName,[Address]=?Address,[Remarks]=?Remarks where [AutoId]=?AutoId");
            MySqlParameter[] param = {
                MySqlHelper.MakeInParam("?AreaId",MySqlDbType.Int32,4,pp.AreaId),
                MySqlHelper.MakeInParam("?Region",MySqlDbType.VarChar,50,pp.Region),
                MySqlHelper.MakeInParam("?CityName",MySqlDbType.VarChar,50,pp.CityName),
                MySqlHelper.MakeInParam("?EntityShopName",MySqlDbType.VarChar,100,pp.EntityShopName),
                MySqlHelper.MakeInParam("?Address",MySqlDbType.VarChar,200,pp.Address),
                MySqlHelper.MakeInParam("?Remarks",MySqlDbType.VarChar,200,pp.Remarks),
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,pp.AutoId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        public int DelPickUpPlace(int AutoId)
        {
            MySqlParameter[] param = { MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("delete from MisaZo_PickUpPlace where [AutoId]=?AutoId", param);
        }
        /// <summary>
        /// Pages through all pick-up places with no filter, ordered by [AutoId]. null is passed for
        /// the parameters because the SQL has no placeholders.
        /// </summary>
        public DataSet GetPickUpPlace(PickUpPlace pp)
        {
            return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_PickUpPlace", pp.ColumnList, null, pp.PageSize, pp.PageIndex, "[AutoId]"), null);
        }
        public DataSet GetPickUpPlace(int AutoId)
        {
            MySqlParameter[] param = { MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId) };
            return MySqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_PickUpPlace where [AutoId]=?AutoId", param);
        }
        /// <summary>
        /// Filters pick-up places by substring on city, region and shop name. Each filter is on
        /// only when its trimmed text is not empty, and active filters combine with and.
        /// </summary>
        public DataSet SearchPickUpPlace(PickUpPlace pp)
        {
            StringBuilder condition = new StringBuilder();
            // CityName, Region and EntityShopName must not be null, because each is trimmed before
            // the length test. A value of only spaces counts as empty.
            if (pp.CityName.Trim().Length > 0) condition.Append(" and [CityName] like ?CityName");
            if (pp.Region.Trim().Length > 0) condition.Append(" and [Region] like ?Region");
            if (pp.EntityShopName.Trim().Length > 0) condition.Append(" and [EntityShopName] like ?EntityShopName");
            // The array always has three slots, in the order CityName, Region, EntityShopName. A
            // slot is null exactly when its condition was not appended above, so the non-null
            // slots and the placeholders in condition correspond one to one.
            MySqlParameter[] param = {
                pp.CityName.Trim().Length > 0 ? MySqlHelper.MakeInParam("?CityName",MySqlDbType.VarChar,50,"%" + pp.CityName.Trim() + "%") : null,
                pp.Region.Trim().Length > 0 ? MySqlHelper.MakeInParam("?Region",MySqlDbType.VarChar,50,"%" + pp.Region.Trim() + "%") : null,
                pp.EntityShopName.Trim().Length > 0 ? MySqlHelper.MakeInParam("?EntityShopName",MySqlDbType.VarChar,100,"%" + pp.EntityShopName.Trim() + "%") : null
            };
            // Paging comes from pp while the sort column stays [AutoId], as in
            // GetPickUpPlace(PickUpPlace).
            return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_PickUpPlace", pp.ColumnList, condition.ToString(), pp.PageSize, pp.PageIndex, "[AutoId]"), param);
        }
        #endregion

        #region 地区
        /// <summary>
        /// Returns only [AutoId], [AreaName] and [ParentId] of the direct children of parentId. A
        /// caller reaches deeper levels by calling again with a child's AutoId.
        /// </summary>
        public DataSet GetLocation(int parentId)
        {
            MySqlParameter[] param = { MySqlHelper.MakeInParam("?ParentId",MySqlDbType.Int32,4,parentId) };
            return MySqlHelper.RunParamedSqlGetDataSet("select [AutoId],[AreaName],[ParentId] from MisaZo_Location where [ParentId]=?ParentId order by [AutoId]", param);
        }
        #endregion
    }
}
