using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Data
{
    public partial class SqlServer
    {
        #region 商品属性
        public int AddProAttribute(ProAttribute pa)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_ProAttribute([CatId],[AttrName],[AttrType],[FrontChooseMode],[OptionalValue],[IsRequired],[OptionalPurchase],[SortingValue]) values(@CatId,@AttrName,@AttrType,@FrontChooseMode,@OptionalValue,@IsRequired,@OptionalPurchase,@SortingValue)");
            SqlParameter[] param = {
                SqlHelper.MakeInParam("@CatId",SqlDbType.Int,4,pa.CatId),
                SqlHelper.MakeInParam("@AttrName",SqlDbType.NVarChar,50,pa.AttrName),
                SqlHelper.MakeInParam("@AttrType",SqlDbType.Int,4,pa.AttrType),
                SqlHelper.MakeInParam("@FrontChooseMode",SqlDbType.Int,4,pa.FrontChooseMode),
                SqlHelper.MakeInParam("@OptionalValue",SqlDbType.NVarChar,500,pa.OptionalValue),
                SqlHelper.MakeInParam("@IsRequired",SqlDbType.Bit,2,pa.IsRequired),
                SqlHelper.MakeInParam("@OptionalPurchase",SqlDbType.Bit,2,pa.OptionalPurchase),
                SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,pa.SortingValue)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        public int EditProAttribute(ProAttribute pa)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_ProAttribute set [CatId]=@CatId,[AttrName]=@AttrName,[AttrType]=@AttrType,[FrontChooseMode]=@FrontChooseMode,[OptionalValue]=@OptionalValue,[IsRequired]=@IsRequired,[OptionalPurchase]=@OptionalPurchase,[SortingValue]=@SortingValue where [AutoId]=@AutoId");
            SqlParameter[] param = {
                SqlHelper.MakeInParam("@CatId",SqlDbType.Int,4,pa.CatId),
                SqlHelper.MakeInParam("@AttrName",SqlDbType.NVarChar,50,pa.AttrName),
                SqlHelper.MakeInParam("@AttrType",SqlDbType.Int,4,pa.AttrType),
                SqlHelper.MakeInParam("@FrontChooseMode",SqlDbType.Int,4,pa.FrontChooseMode),
                SqlHelper.MakeInParam("@OptionalValue",SqlDbType.NVarChar,500,pa.OptionalValue),
                SqlHelper.MakeInParam("@IsRequired",SqlDbType.Bit,2,pa.IsRequired),
                SqlHelper.MakeInParam("@OptionalPurchase",SqlDbType.Bit,2,pa.OptionalPurchase),
                SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,pa.SortingValue),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,pa.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        public int DelProAttribute(int AutoId)
        {
            SqlParameter[] param = { SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("delete from MisaZo_ProAttribute where [AutoId]=@AutoId", param);
        }
        public DataSet GetProAttribute(ProAttribute pa)
        {
            // A category given (the count of the list page) narrows to that category.
            SqlParameter[] param = { SqlHelper.MakeInParam("@CatId",SqlDbType.Int,4,pa.CatId) };
            return SqlHelper.RunParamedSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_ProAttribute", pa.ColumnList, pa.CatId > 0 ? " and [CatId]=@CatId" : null, pa.PageSize, pa.PageIndex, pa.SortingName), param);
        }
        public DataSet GetProAttribute(int AutoId)
        {
            SqlParameter[] param = { SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId) };
            return SqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_ProAttribute where [AutoId]=@AutoId", param);
        }
        public DataSet SearchProAttribute(ProAttribute pa)
        {
            // PageIndex 0: every attribute of the category, in sorting order.
            SqlParameter[] param = { SqlHelper.MakeInParam("@CatId",SqlDbType.Int,4,pa.CatId) };
            return SqlHelper.RunParamedSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_ProAttribute", pa.ColumnList, pa.CatId > 0 ? " and [CatId]=@CatId" : null, pa.PageIndex > 0 ? pa.PageSize : 0, pa.PageIndex, string.IsNullOrEmpty(pa.SortingName) ? "[SortingValue]" : pa.SortingName), param);
        }
        #endregion

        #region 会员等级价格
        public int AddMemberRankPrice(MemberRankPrice mrp)
        {
            SqlParameter[] param = {
                SqlHelper.MakeInParam("@ProId",SqlDbType.Int,4,mrp.ProId),
                SqlHelper.MakeInParam("@RankId",SqlDbType.Int,4,mrp.RankId),
                SqlHelper.MakeInParam("@Price",SqlDbType.Decimal,8,mrp.Price)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("insert into MisaZo_MemberRankPrice([ProId],[RankId],[Price]) values(@ProId,@RankId,@Price)", param);
        }
        public int UpdateMemberRankPrice(MemberRankPrice mrp)
        {
            SqlParameter[] param = {
                SqlHelper.MakeInParam("@Price",SqlDbType.Decimal,8,mrp.Price),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,mrp.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_MemberRankPrice set [Price]=@Price where [AutoId]=@AutoId", param);
        }
        public DataSet SearchMemberRankPrice(MemberRankPrice mrp)
        {
            SqlParameter[] param = {
                SqlHelper.MakeInParam("@ProId",SqlDbType.Int,4,mrp.ProId),
                SqlHelper.MakeInParam("@RankId",SqlDbType.Int,4,mrp.RankId)
            };
            return SqlHelper.RunParamedSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_MemberRankPrice", mrp.ColumnList, " and [ProId]=@ProId and [RankId]=@RankId", 0, 1, null), param);
        }
        public decimal GetRetailPrice(int proId)
        {
            SqlParameter[] param = { SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,proId) };
            object o = SqlHelper.RunParamedSqlGetFirstCellValue("select [MarketPrice] from MisaZo_Product where [AutoId]=@AutoId", param);
            return o == null ? 0 : Util.ChangeStrToDecimal(o.ToString());
        }
        public DataSet GetMemberRank()
        {
            return SqlHelper.RunSqlGetDataSet("select * from MisaZo_MemberRank order by [SortingValue] desc");
        }
        #endregion
    }
}
