/*
 * Stores the shop's delivery setup: shipping methods with single and multiple prices per area,
 * pick-up places, and the location hierarchy. Shipping methods and pick-up places each have
 * insert, update, delete and load-by-AutoId statements, plus list queries. Pick-up places are also
 * paged and searched through AccessHelper.SqlBuilder, sorted on [AutoId]. Insert and update
 * parameters are listed in placeholder order because OLE DB binds them by position, and the update
 * statements carry @AutoId last. GetLocation returns only the direct children of one location.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.OleDb;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Data
{
    public partial class Access
    {
        #region 配送方式(运费)
        /// <summary>
        /// Inserts a shipping method from every field of sm except AutoId. IsDefault is written as
        /// given; the flag on other rows is not touched here.
        /// </summary>
        public int AddShipingMethod(ShippingMethod sm)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_ShippingMethod([TempId],[DeliveryName],[Methods],[Area],[SinglePrice],[MultiplePrice],[IsDefault],[Remark]) values(@TempId,@DeliveryName,@Methods,@Area,@SinglePrice,@MultiplePrice,@IsDefault,@Remark)");
            OleDbParameter[] param = {
                AccessHelper.MakeInParam("@TempId",OleDbType.Integer,4,sm.TempId),
                AccessHelper.MakeInParam("@DeliveryName",OleDbType.VarChar,50,sm.DeliveryName),
                AccessHelper.MakeInParam("@Methods",OleDbType.Integer,4,sm.Methods),
                AccessHelper.MakeInParam("@Area",OleDbType.VarChar,500,sm.Area),
                AccessHelper.MakeInParam("@SinglePrice",OleDbType.Decimal,8,sm.SinglePrice),
                AccessHelper.MakeInParam("@MultiplePrice",OleDbType.Decimal,8,sm.MultiplePrice),
                AccessHelper.MakeInParam("@IsDefault",OleDbType.Boolean,2,sm.IsDefault),
                AccessHelper.MakeInParam("@Remark",OleDbType.VarChar,200,sm.Remark)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// Overwrites all eight columns of one method by AutoId, so sm must also carry the values
        /// that are not changing.
        /// </summary>
        public int EdtShipingMethod(ShippingMethod sm)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_ShippingMethod set [TempId]=@TempId,[DeliveryName]=@DeliveryName,[Methods]=@Methods,[Area]=@Area,[SinglePrice]=@SinglePrice,[MultiplePrice]=@MultiplePrice,[IsDefault]=@IsDefault,[Remark]=@Remark where [AutoId]=@AutoId");
            OleDbParameter[] param = {
                AccessHelper.MakeInParam("@TempId",OleDbType.Integer,4,sm.TempId),
                AccessHelper.MakeInParam("@DeliveryName",OleDbType.VarChar,50,sm.DeliveryName),
                AccessHelper.MakeInParam("@Methods",OleDbType.Integer,4,sm.Methods),
                AccessHelper.MakeInParam("@Area",OleDbType.VarChar,500,sm.Area),
                AccessHelper.MakeInParam("@SinglePrice",OleDbType.Decimal,8,sm.SinglePrice),
                AccessHelper.MakeInParam("@MultiplePrice",OleDbType.Decimal,8,sm.MultiplePrice),
                AccessHelper.MakeInParam("@IsDefault",OleDbType.Boolean,2,sm.IsDefault),
                AccessHelper.MakeInParam("@Remark",OleDbType.VarChar,200,sm.Remark),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,sm.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        public int DelShipingMethodByAutoId(int AutoId)
        {
            OleDbParameter[] param = { AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId) };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("delete from MisaZo_ShippingMethod where [AutoId]=@AutoId", param);
        }
        public DataSet GetAllShipingMethod()
        {
            // Returns every method, ordered by its [Methods] value and then by AutoId within each
            // value.
            return AccessHelper.RunSqlGetDataSet("select * from MisaZo_ShippingMethod order by [Methods],[AutoId]");
        }
        /// <summary>
        /// Exact DeliveryName match; all rows sharing that name come back in AutoId order.
        /// </summary>
        public DataSet GetAllShipingMethod(string deliveryName)
        {
            OleDbParameter[] param = { AccessHelper.MakeInParam("@DeliveryName",OleDbType.VarChar,50,deliveryName) };
            return AccessHelper.RunParamedSqlGetDataSet("select * from MisaZo_ShippingMethod where [DeliveryName]=@DeliveryName order by [AutoId]", param);
        }
        public DataSet GetShipingMethod()
        {
            // Returns only rows whose Area is exactly the literal "其它地区" (other regions). A row
            // listing that text among other areas does not match, since the comparison is
            // equality.
            OleDbParameter[] param = { AccessHelper.MakeInParam("@Area",OleDbType.VarChar,500,"其它地区") };
            return AccessHelper.RunParamedSqlGetDataSet("select * from MisaZo_ShippingMethod where [Area]=@Area order by [AutoId]", param);
        }
        public DataSet GetShipingMethodByAutoId(int AutoId)
        {
            OleDbParameter[] param = { AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId) };
            return AccessHelper.RunParamedSqlGetDataSet("select * from MisaZo_ShippingMethod where [AutoId]=@AutoId", param);
        }
        #endregion

        #region 自提点
        /// <summary>
        /// Inserts a pick-up place from all six descriptive fields.
        /// </summary>
        public int AddPickUpPlace(PickUpPlace pp)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_PickUpPlace([AreaId],[Region],[CityName],[EntityShopName],[Address],[Remarks]) values(@AreaId,@Region,@CityName,@EntityShopName,@Address,@Remarks)");
            OleDbParameter[] param = {
                AccessHelper.MakeInParam("@AreaId",OleDbType.Integer,4,pp.AreaId),
                AccessHelper.MakeInParam("@Region",OleDbType.VarChar,50,pp.Region),
                AccessHelper.MakeInParam("@CityName",OleDbType.VarChar,50,pp.CityName),
                AccessHelper.MakeInParam("@EntityShopName",OleDbType.VarChar,100,pp.EntityShopName),
                AccessHelper.MakeInParam("@Address",OleDbType.VarChar,200,pp.Address),
                AccessHelper.MakeInParam("@Remarks",OleDbType.VarChar,200,pp.Remarks)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// Overwrites all six fields of one place by AutoId.
        /// </summary>
        public int EditPickUpPlace(PickUpPlace pp)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_PickUpPlace set [AreaId]=@AreaId,[Region]=@Region,[CityName]=@CityName,[EntityShopName]=@EntityShopName,[Address]=@Address,[Remarks]=@Remarks where [AutoId]=@AutoId");
            OleDbParameter[] param = {
                AccessHelper.MakeInParam("@AreaId",OleDbType.Integer,4,pp.AreaId),
                AccessHelper.MakeInParam("@Region",OleDbType.VarChar,50,pp.Region),
                AccessHelper.MakeInParam("@CityName",OleDbType.VarChar,50,pp.CityName),
                AccessHelper.MakeInParam("@EntityShopName",OleDbType.VarChar,100,pp.EntityShopName),
                AccessHelper.MakeInParam("@Address",OleDbType.VarChar,200,pp.Address),
                AccessHelper.MakeInParam("@Remarks",OleDbType.VarChar,200,pp.Remarks),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,pp.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        public int DelPickUpPlace(int AutoId)
        {
            OleDbParameter[] param = { AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId) };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("delete from MisaZo_PickUpPlace where [AutoId]=@AutoId", param);
        }
        public DataSet GetPickUpPlace(PickUpPlace pp)
        {
            // There is no condition, so the parameter array is null and every place is paged,
            // sorted on [AutoId].
            return AccessHelper.RunParamedSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_PickUpPlace", pp.ColumnList, null, pp.PageSize, pp.PageIndex, "[AutoId]"), null);
        }
        public DataSet GetPickUpPlace(int AutoId)
        {
            OleDbParameter[] param = { AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId) };
            return AccessHelper.RunParamedSqlGetDataSet("select * from MisaZo_PickUpPlace where [AutoId]=@AutoId", param);
        }
        public DataSet SearchPickUpPlace(PickUpPlace pp)
        {
            StringBuilder condition = new StringBuilder();
            List<OleDbParameter> param = new List<OleDbParameter>();
            // CityName, Region and EntityShopName must be non-null, because each is trimmed before
            // its length is checked. A value made only of spaces counts as empty and adds no
            // filter.
            if (pp.CityName.Trim().Length > 0)
            {
                condition.Append(" and [CityName] like @CityName");
                // Here the '%' wildcards are added to the parameter value in C#. For example, a
                // CityName of " Nan " becomes "%Nan%" and matches any city containing Nan.
                param.Add(AccessHelper.MakeInParam("@CityName",OleDbType.VarChar,50,"%" + pp.CityName.Trim() + "%"));
            }
            if (pp.Region.Trim().Length > 0)
            {
                condition.Append(" and [Region] like @Region");
                param.Add(AccessHelper.MakeInParam("@Region",OleDbType.VarChar,50,"%" + pp.Region.Trim() + "%"));
            }
            if (pp.EntityShopName.Trim().Length > 0)
            {
                condition.Append(" and [EntityShopName] like @EntityShopName");
                param.Add(AccessHelper.MakeInParam("@EntityShopName",OleDbType.VarChar,100,"%" + pp.EntityShopName.Trim() + "%"));
            }
            // Filters combine with AND; with none set, the condition is empty and every place is
            // paged. The List keeps the parameters in the order their clauses were appended.
            return AccessHelper.RunParamedSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_PickUpPlace", pp.ColumnList, condition.ToString(), pp.PageSize, pp.PageIndex, "[AutoId]"), param.ToArray());
        }
        #endregion

        #region 地区
        public DataSet GetLocation(int parentId)
        {
            OleDbParameter[] param = { AccessHelper.MakeInParam("@ParentId",OleDbType.Integer,4,parentId) };
            // Returns only the direct children of parentId, three columns each, in AutoId order. A
            // parentId with no children yields no rows.
            return AccessHelper.RunParamedSqlGetDataSet("select [AutoId],[AreaName],[ParentId] from MisaZo_Location where [ParentId]=@ParentId order by [AutoId]", param);
        }
        #endregion
    }
}
