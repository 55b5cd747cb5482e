/*
 * Data access for orders, order statuses, order line items and friend links, written against SQL
 * Server through the shared SqlHelper. Each method resets the builder (and, for paged queries,
 * sqlBuilder) members, writes T-SQL text into it and pairs that text with SqlParameter values made
 * by SqlHelper.MakeInParam. The result comes back as a DataSet, a first-cell scalar or an
 * affected-row count. Search and list methods collect " and ..." condition fragments with matching
 * parameters and hand them, with the caller's column list, page size, page index and sort column,
 * to SqlHelper.SqlBuilder. Scalar lookups turn a null result into 0 or an empty string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using System.Data.OleDb;
using MySql.Data.MySqlClient;
namespace MisaZo.Data
{
	public partial class SqlServer:IDataProvider
    {
        #region OrderManage

        /// <summary>
        /// Search OrderInfo
        /// </summary>
        /// <param name="oi">Sql Clause Info</param>
        /// <returns>DataSet</returns>
        public DataSet SearchOrderInfo(OrderInfo oi)
        {
            // builder and sqlBuilder are class members rather than locals, so each method replaces
            // them with fresh instances first; otherwise text from an earlier call would be
            // prepended to this query.
            builder = new StringBuilder();
            
            // Collects the parameters in step with the fragments appended to builder; every
            // fragment names exactly one parameter added right after it.
            ArrayList list=new ArrayList();
            //If oi.MemberId object is not empty
            if (oi.MemberId != "")
            {
                // Substring match built in SQL: for MemberId "ab" the condition becomes [MemberId]
                // like '%ab%', so member ids such as "xaby" also match. An empty string skips the
                // filter entirely.
                builder.Append(" and [MemberId] like '%'+@MemberId+'%'");
                list.Add(SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, oi.MemberId));
            }
            //If oi.ConsigneeName object is not empty
            if (oi.ConsigneeName != "")
            {
                // Same substring matching as MemberId, applied to the consignee's name; an empty
                // string means no name filter.
                builder.Append(" and [ConsigneeName] like '%'+@ConsigneeName+'%'");
                list.Add(SqlHelper.MakeInParam("@ConsigneeName",SqlDbType.NVarChar,50,oi.ConsigneeName));
            }
            //If oi.PaidFlag object is not null
            if (oi.PaidFlag!=null)
            {
                // Exact bit comparison; when PaidFlag is null the filter is left out, so both paid
                // and unpaid orders are returned.
                builder.Append(" and [PaidFlag]=@PaidFlag");
                list.Add(SqlHelper.MakeInParam("@PaidFlag",SqlDbType.Bit,2,oi.PaidFlag));
            }
            //If oi.IsDeliveried object is not null
            if (oi.IsDeliveried!=null)
            {
                // Left out when IsDeliveried is null, so both delivered and undelivered orders
                // come back.
                builder.Append(" and [IsDeliveried]=@IsDeliveried");
                list.Add(SqlHelper.MakeInParam("@IsDeliveried",SqlDbType.Bit,2,oi.IsDeliveried));
            }
            //If oi.CouponSum Is Not Equel 0
            if (oi.CouponSum!=0.00M)
            {
                // Zero is the "no filter" value, so this search cannot select orders whose coupon
                // sum is exactly zero; any other value, e.g. 5.00, keeps only orders whose
                // CouponSum equals 5.00 exactly.
                builder.Append(" and [CouponSum]=@CouponSum");
                list.Add(SqlHelper.MakeInParam("@CouponSum",SqlDbType.Money,4,oi.CouponSum));
            }
            //If oi.IsCanceled object is not null
            if (oi.IsCanceled!=null)
            {
                // Null IsCanceled leaves canceled and active orders mixed together in the result.
                builder.Append(" and [IsCanceled]=@IsCanceled");
                list.Add(SqlHelper.MakeInParam("@IsCanceled",SqlDbType.Bit,2,oi.IsCanceled));
            }
            //If oi.DeliveryTime is not DateTime.MinValue
            if (!oi.DeliveryTime.Equals(DateTime.MinValue))
            {
                // DateTime.MinValue means no filter; any other value is compared with equality,
                // not a range, so only orders stored with that exact delivery time match.
                builder.Append(" and [DeliveryTime]=@DelivertTime");
                list.Add(SqlHelper.MakeInParam("@DelivertTime",SqlDbType.SmallDateTime,8,oi.DeliveryTime));
            }
            // The typed overload of ToArray yields SqlParameter[]; with no filters set the array
            // is empty and the query runs with only the paging clause.
            SqlParameter[] commandParameters = (SqlParameter[])list.ToArray(typeof(SqlParameter));
            sqlBuilder = new StringBuilder();
            // Results are paged by oi.PageSize and oi.PageIndex and ordered by [AutoId]; the
            // collected fragment text is passed as the condition.
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_OrderInfo", oi.ColumnList, builder.ToString(), oi.PageSize, oi.PageIndex, "[AutoId]"));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), commandParameters);
        }
        
        /// <summary>
        /// Gets order auto id by order id
        /// </summary>
        /// <param name="oi"></param>
        /// <returns></returns>
        public int GetOrderAutoIdByOrderId(OrderInfo oi)
        {
            builder=new StringBuilder();
            // top 1 keeps a single AutoId even if several rows share the OrderId; with no ORDER
            // BY, which of them is returned is not fixed.
            builder.Append("Select top 1 [AutoId] from misazo_orderinfo where [OrderId]=@OrderId");
            SqlParameter[] commandParameters ={SqlHelper.MakeInParam("@OrderId",SqlDbType.NVarChar,50,oi.OrderId)};
            object obAutoId = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), commandParameters);
            // A null first cell (no matching order) becomes 0, which callers get back in place of
            // an AutoId.
            return obAutoId == null ? 0 : (int)obAutoId;
        }

        /// <summary>
        /// Gets nums of orders belong to a member lasting third days
        /// </summary>
        /// <param name="oi">order info holding the member id</param>
        /// <returns>nums of orders</returns>
        public int GetMemberOrderNumLastThirdDays(OrderInfo oi)
        {
            // The window is the 30 days ending now: called at 12:00, it counts orders added from
            // 12:00 thirty days earlier up to the moment dtMax is read.
            DateTime dtMin = DateTime.Now.AddDays(-30);
            DateTime dtMax = DateTime.Now;
            object ob = null;
            builder = new StringBuilder();
            builder.Append("Select Count([OrderId]) From MisaZo_OrderInfo Where [AddingTime] >=@MinTime and [AddingTime]<=@MaxTime and [MemberId]=@MemberId");
            SqlParameter[] commandParameters ={ SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, oi.MemberId),
                                                SqlHelper.MakeInParam("@MinTime", SqlDbType.DateTime, 8, dtMin),
                                                SqlHelper.MakeInParam("@MaxTime", SqlDbType.DateTime, 8, dtMax)
                                              };
            ob = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), commandParameters);
            // COUNT yields an int, so the cast matches the column type; the null check maps an
            // absent result to 0.
            return ob == null ? 0 : (int)ob;
        }

        public decimal GetOrderTotalCost(OrderInfo oi)
        {
            builder=new StringBuilder();
            // No top 1 or ORDER BY, so if OrderId is not unique the first returned row's cost is
            // used.
            builder.Append("Select [TotalCost] from MisaZo_OrderInfo where [OrderId]=@orderId");
            SqlParameter[] commandParameters ={SqlHelper.MakeInParam("@orderId",SqlDbType.NVarChar,50,oi.OrderId)};
            object obCost = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), commandParameters);
            // A money column arrives as decimal, so the direct cast fits; a missing order yields
            // 0.00 rather than an error.
            return (obCost == null ? 0.00M : (decimal)obCost);
        }

        public DataSet GetOrderInfoByOrderId(string orderId)
        {
            builder=new StringBuilder();
            // Returns all columns of every row with that OrderId; an unknown id gives an empty
            // table, not null.
            builder.Append("Select * from misazo_orderinfo where [orderid]=@orderid");
            SqlParameter[] commandParameters ={SqlHelper.MakeInParam("@orderid",SqlDbType.NVarChar,100,orderId)};
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(),commandParameters);
        }

        //Handle member's info
        public int HandleMemberInfoOfRelatingOrderInfo(OrderInfo oi)
        {
            builder = new StringBuilder();
            // Adds the order's PointsDonation to the member's PointNum in place, so a negative
            // donation subtracts points.
            builder.Append("Update MisaZo_Member set [PointNum]=[PointNum]+@pointsdonation where [MemberId]=@memberid");
            SqlParameter[] param ={SqlHelper.MakeInParam("@pointsdonation",SqlDbType.Int,4,oi.PointsDonation),
                                  SqlHelper.MakeInParam("@memberid",SqlDbType.NVarChar,50,oi.MemberId)
                                  };
            int iAffectedRows = 0;
            iAffectedRows = SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
            // The order is only flagged when the member update touched a row; an unknown MemberId
            // leaves PointHandled unchanged and returns 0.
            if (iAffectedRows > 0)
            {
                builder = new StringBuilder();
                // The order is located by oi.AutoId, not by OrderId, so AutoId must already be
                // filled in, for example from GetOrderAutoIdByOrderId.
                builder.Append("update misazo_orderinfo set [PointHandled]=@PointHandled where [autoid]=@autoid");
                SqlParameter[] param_ ={SqlHelper.MakeInParam("@PointHandled",SqlDbType.Bit,2,true),
                                       SqlHelper.MakeInParam("@autoid",SqlDbType.Int,4,oi.AutoId)
                                      };
                // With the member found and the order's AutoId present, this returns 1; if the
                // member was updated but no order row has that AutoId, it returns 0 while the
                // points stay added.
                return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param_);
            }
            else
            {
                // Zero here means no member row matched, and nothing was written to the order.
                return iAffectedRows;
            }
        }

        #endregion

        #region OrderStatusManage
       
        /// <summary>
        /// Add orderstatus
        /// </summary>
        /// <param name="os">Order sql clause info</param>
        /// <returns>Affected rows</returns>
        public int AddOrderStatus(OrderStatus os)
        {
            builder = new StringBuilder();
            // AddingTime comes from the server clock rather than from os; Languages is set only
            // here, since EditOrderStatus does not change it.
            builder.Append("insert into MisaZo_OrderStatus([StatusName],[SortingValue],[AddingTime],[BackRemarks],[Languages])values(@StatusName,@SortingValue,@AddingTime,@BackRemarks,@Languages)");
            SqlParameter[] commandParameters = {SqlHelper.MakeInParam("@StatusName",SqlDbType.NVarChar,50,os.StatusName),
                                                SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,os.SortingValue),
                                                SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,0,DateTime.Now),
                                                SqlHelper.MakeInParam("@BackRemarks",SqlDbType.NVarChar,100,os.BackRemarks),
                                                SqlHelper.MakeInParam("@Languages", SqlDbType.NVarChar, 20, os.Languages)
                                              };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), commandParameters);
        }

        /// <summary>
        /// Edit orderstatus
        /// </summary>
        /// <param name="os">Order sql clause info</param>
        /// <returns>Affected rows</returns>
        public int EditOrderStatus(OrderStatus os)
        {
            builder = new StringBuilder();
            // Stamps AlteringTime with the current time and leaves AddingTime and Languages as
            // inserted.
            builder.Append("update MisaZo_OrderStatus set [StatusName]=@StatusName,[SortingValue]=@SortingValue,[AlteringTime]=@AlteringTime,[BackRemarks]=@BackRemarks where [AutoId]=@AutoId");
            SqlParameter[] commandParameters = {SqlHelper.MakeInParam("@StatusName",SqlDbType.NVarChar,50,os.StatusName),
                                                SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,os.SortingValue),
                                                SqlHelper.MakeInParam("@AlteringTime",SqlDbType.SmallDateTime,0,DateTime.Now),
                                                SqlHelper.MakeInParam("@BackRemarks",SqlDbType.NVarChar,100,os.BackRemarks),
                                                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,os.AutoId)
                                             };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), commandParameters);
        }
        
        /// <summary>
        /// Delete orderstatus
        /// </summary>
        /// <param name="os">Order sql clause info</param>
        /// <returns>Affected rows</returns>
        public int DelOrderStatus(OrderStatus os)
        {
            builder = new StringBuilder();
            // Returns 0 when no status has that AutoId.
            builder.Append("delete from MisaZo_OrderStatus where [AutoId]=@AutoId");
            SqlParameter[] commandParameters = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, os.AutoId) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), commandParameters);
        }

        /// <summary>
        /// Get orderstatus's infomation by AutoId
        /// </summary>
        /// <param name="AutoId">Order status id</param>
        /// <returns>DataSet</returns>
        public DataSet GetOrderStatus(int AutoId)
        {
            builder = new StringBuilder();
            // An unknown AutoId yields an empty table rather than null.
            builder.Append("select * from MisaZo_OrderStatus where [AutoId]=@AutoId");
            SqlParameter[] commandParameters = { SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId) };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), commandParameters);
        }
        
        /// <summary>
        /// Get all infomation of orderstatus
        /// </summary>
        /// <param name="os">Order sql clause info</param>
        /// <returns>DataSet</returns>
        public DataSet GetOrderStatus(OrderStatus os)
        {
            builder = new StringBuilder();
            // No condition is passed, so every status is listed, paged by os.PageSize and
            // os.PageIndex and ordered by [SortingValue].
            builder.Append(SqlHelper.SqlBuilder("MisaZo_OrderStatus", os.ColumnList, null, os.PageSize, os.PageIndex, "[SortingValue]"));
            // The statement has no parameters, so the non-parameterised runner is used.
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        
        public int CheckOrderStatus(OrderStatus os)
        {
            return 0;
        }

        /// <summary>
        /// Search orderstatus
        /// </summary>
        /// <param name="os">Order sql clause info</param>
        /// <returns>DataSet</returns>
        public DataSet SearchOrderStatus(OrderStatus os)
        {
            return null;
        }

        public bool CheckSortingValueDuplicateStatus(OrderStatus os)
        {
            builder = new StringBuilder();
            // Counts every status row that already uses this sorting value.
            builder.Append("Select count([AutoId]) from MisaZo_OrderStatus where [sortingvalue]=@sortingvalue");
            SqlParameter[] commandParameters = { SqlHelper.MakeInParam("@sortingvalue", SqlDbType.Int, 4, os.SortingValue) };
            object obj = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), commandParameters);
            // True when the count is above zero; Convert.ToInt32 accepts the boxed count. A status
            // being edited with its own sorting value unchanged is counted too.
            return obj == null ? false : Convert.ToInt32(obj) > 0;
        }
        
        /// <summary>
        /// Get order status's id by sorting value
        /// </summary>
        /// <param name="os"></param>
        /// <returns></returns>
        public int GetStatusIdBySortingValue(OrderStatus os)
        {
            builder = new StringBuilder();
            // Without top 1, a sorting value shared by several statuses returns the AutoId from
            // the first row read.
            builder.Append("Select [AutoId] from MisaZo_OrderStatus where [SortingValue]=@SortingValue");
            SqlParameter[] commandParameters = { SqlHelper.MakeInParam("@SortingValue", SqlDbType.Int, 4,os.SortingValue) };
            object obj=SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), commandParameters);
            // Returns 0 when no status has this sorting value.
            return (obj==null ? 0 : (int)obj);
        }

        /// <summary>
        /// Gets order status name
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        public string GetStatusName(int autoId)
        {
            builder = new StringBuilder();
            builder.Append("Select [statusname] from MisaZo_OrderStatus where [autoid]=@autoid");
            SqlParameter[] commandParameters = { SqlHelper.MakeInParam("@autoid", SqlDbType.Int, 4,autoId) };
            object obj = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), commandParameters);
            // An unknown id yields an empty string, so callers cannot tell it from a status whose
            // name is empty.
            return (obj == null ? string.Empty : obj.ToString());
        }

        /// <summary>
        /// Edit order's iscanceled flag
        /// </summary>
        /// <param name="AutoId"></param>
        /// <param name="Roler"></param>
        /// <returns></returns>
        public int UpdateOrderStaus(int AutoId,bool Roler)
        {
            builder = new StringBuilder();
            // Writes to the order table, not the status table: Roler true marks the order canceled
            // and false clears the flag.
            builder.Append("update MisaZo_OrderInfo set IsCanceled=@IsCanceled where AutoId=@AutoId");
            SqlParameter[] commandParameters = {SqlHelper.MakeInParam("@IsCanceled",SqlDbType.Bit,2,Roler),
                                                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
                                             };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), commandParameters);
        }
        #endregion

        #region OrderDetailsManage
        
        /// <summary>
        /// Add orderdetails
        /// </summary>
        /// <param name="od">OrderDetails sql clause info</param>
        /// <returns>Affected rows</returns>
        public int AddOrderDetails(OrderDetails od)
        {
            builder = new StringBuilder();
            // The statement is split over two Appends; the column list here and the value list
            // that follows must stay in the same order.
            builder.Append("insert into MisaZo_OrderDetails([OrderAutoId],[ProId],[ItemNum],[IsBuyByPoint],[FinalSum],[AddingTime],[Languages],[UnitPrice],[Weight],[BackRemarks])values(");
            builder.Append("@OrderAutoId,@ProId,@ItemNum,@IsBuyByPoint,@FinalSum,@AddingTime,@Languages,@UnitPrice,@Weight,@BackRemarks)");
            // AddingTime is taken from od rather than from the clock, so the caller must set it.
            SqlParameter[] commandParameters = { SqlHelper.MakeInParam("@OrderAutoId",SqlDbType.Int,4,od.OrderAutoId),
                                                 SqlHelper.MakeInParam("@ProId",SqlDbType.Int,4,od.ProId),
                                                 SqlHelper.MakeInParam("@ItemNum",SqlDbType.Decimal,9,od.ItemNum),
                                                 SqlHelper.MakeInParam("@IsBuyByPoint",SqlDbType.Bit,2,od.IsBuyByPoint),
                                                 SqlHelper.MakeInParam("@FinalSum",SqlDbType.Money,8,od.FinalSum),
                                                 SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,4,od.AddingTime),
                                                 SqlHelper.MakeInParam("@Languages", SqlDbType.NVarChar, 20, od.Languages),
                                                 SqlHelper.MakeInParam("@UnitPrice", SqlDbType.Money, 8, od.UnitPrice),
                                                 SqlHelper.MakeInParam("@Weight", SqlDbType.Decimal, 8, od.Weight),
                                                 SqlHelper.MakeInParam("@BackRemarks", SqlDbType.NVarChar, 200, od.BackRemarks)
                                              };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), commandParameters);
        }

        /// <summary>
        /// Edit orderdetails
        /// </summary>
        /// <param name="od">OrderDetails sql clause info</param>
        /// <returns>Affected rows</returns>
        public int EditOrderDetails(OrderDetails od)
        {
            builder = new StringBuilder();
            // OrderAutoId and ProId are not in the SET list, so a line item cannot be
            // moved to another order or product through this method.
            builder.Append("update MisaZo_OrderDetails set [ItemNum]=@ItemNum,[IsBuyByPoint]=@IsBuyByPoint,[FinalSum]=@FinalSum,[BackRemarks]=@BackRemarks,[AlteringTime]=@AlteringTime,[UnitPrice]=@UnitPrice,[Weight]=@Weight where [AutoId]=@AutoId");
            // AlteringTime is set from the server clock on each edit.
            SqlParameter[] commandParameters = {SqlHelper.MakeInParam("@ItemNum",SqlDbType.Decimal,9,od.ItemNum),
                                                SqlHelper.MakeInParam("@IsBuyByPoint",SqlDbType.Bit,2,od.IsBuyByPoint),
                                                SqlHelper.MakeInParam("@FinalSum",SqlDbType.Money,8,od.FinalSum),
                                                SqlHelper.MakeInParam("@BackRemarks",SqlDbType.NVarChar,100,od.BackRemarks),
                                                SqlHelper.MakeInParam("@AlteringTime",SqlDbType.SmallDateTime,4,DateTime.Now),
                                                SqlHelper.MakeInParam("@UnitPrice", SqlDbType.Money, 8, od.UnitPrice),
                                                SqlHelper.MakeInParam("@Weight", SqlDbType.Decimal, 8, od.Weight),
                                                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,od.AutoId)
                                             };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), commandParameters);
        }

        /// <summary>
        /// Delete orderdetails
        /// </summary>
        /// <param name="od">OrderDetails sql clause info</param>
        /// <returns>Affected rows</returns>
        public int DelOrderDetails(OrderDetails od)
        {
            builder = new StringBuilder();
            // Returns 0 when no line item has that AutoId.
            builder.Append("delete from MisaZo_OrderDetails where [AutoId]=@AutoId");
            SqlParameter[] commandParameters ={SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,od.AutoId)};
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), commandParameters);
        }
        
        /// <summary>
        /// Get orderdetails's info by autoId
        /// </summary>
        /// <param name="AutoId">Order details id</param>
        /// <returns>DataSet</returns>
        public DataSet GetOrderDetails(int AutoId)
        {
            builder = new StringBuilder();
            // An unknown AutoId returns an empty table.
            builder.Append("select * from MisaZo_OrderDetails where [AutoId]=@AutoId");
            SqlParameter[] commandParameters ={SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)};
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), commandParameters);
        }

        public DataSet GetOrderDetailsByOrderAutoId(OrderDetails od)
        {
            builder = new StringBuilder();
            //加入ProName,ProCode
            builder.Append("Select MisaZo_Product.ProName as ProName,MisaZo_Product.ProCode as ProCode,misazo_orderdetails.* from MisaZo_OrderDetails,MisaZo_Product where MisaZo_OrderDetails.[ProId]=MisaZo_Product.[AutoId] and  MisaZo_OrderDetails.[OrderAutoId]=@OrderAutoId");
            SqlParameter[] commandParameters = { SqlHelper.MakeInParam("@OrderAutoId", SqlDbType.Int, 4, od.OrderAutoId) };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), commandParameters);
        }
        
        /// <summary>
        /// Search orderdetail
        /// </summary>
        /// <param name="od"></param>
        /// <returns></returns>
        public DataSet SearchOrderDetail(OrderDetails od)
        {
            builder = new StringBuilder();
            ArrayList list = new ArrayList();
            //If od.OrderAutoId Is Not Equel int.MinValue
            if (od.OrderAutoId!=int.MinValue)
            {
                // int.MinValue means no order filter, in which case every line item is listed page
                // by page.
                builder.Append(" and [OrderAutoId]=@OrderAutoId");
                list.Add(SqlHelper.MakeInParam("@OrderAutoId",SqlDbType.Int,4,od.OrderAutoId));
            }
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_OrderDetails", od.ColumnList, builder.ToString(), od.PageSize, od.PageIndex, "[AutoId]"));
            // Parameters are bound by name, so building the array after the SQL text does not
            // change the result.
            SqlParameter[] commandParameters = (SqlParameter[])list.ToArray(typeof(SqlParameter));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), commandParameters);
        }
        
        /// <summary>
        /// Get all infomation of orderdetails
        /// </summary>
        /// <param name="od">OrderDetails sql clause info</param>
        /// <returns>DataSet</returns>
        public DataSet GetOrderDetails(OrderDetails od)
        {
            builder = new StringBuilder();
            // No condition, so all line items are returned, paged and ordered by [AutoId].
            builder.Append(SqlHelper.SqlBuilder("MisaZo_OrderDetails", od.ColumnList, null, od.PageSize, od.PageIndex, "[AutoId]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        #endregion

        #region OrderShowingManage
        //获取成交的订单下的产品列表
        public DataSet GetOrderProList(string orderId)
        {
            builder=new StringBuilder();
            // The subquery must return at most one AutoId; if several orders share the OrderId,
            // SQL Server raises an error, and if none match, the comparison fails and no rows come
            // back.
            builder.Append("select misazo_product.proname,misazo_orderdetails.UnitPrice,misazo_orderdetails.itemnum,misazo_orderdetails.finalsum from misazo_product,misazo_orderdetails where misazo_product.autoid=misazo_orderdetails.proid and misazo_orderdetails.orderautoid=(select autoid from misazo_orderinfo where orderid=@orderid)");
            SqlParameter[] commandParameters ={SqlHelper.MakeInParam("@orderid",SqlDbType.VarChar,50,orderId)};
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), commandParameters);
        }
        #endregion

        #region FriendLinkManager
        
        /// <summary>
        /// Add friendlink
        /// </summary>
        /// <param name="fl">FriendLink sql clause info</param>
        /// <returns>Affected rows</returns>
        public int AddFriendLink(FriendLink fl)
        {
            builder = new StringBuilder();
            // LinkStatus is stored as a bit and LinkType as an int; AddingTime comes from the
            // server clock.
            builder.Append("insert into MisaZo_FriendLink([LinkType],[LinkText],[LinkUrl],[linkStatus],[AddingTime],[SortingValue],[Languages],[PicPath])values(@LinkType,@LinkText,@LinkUrl,@LinkStatus,@AddingTime,@SortingValue,@Languages,@PicPath)");
            SqlParameter[] commandParameters = {SqlHelper.MakeInParam("@LinkType",SqlDbType.Int,4,fl.linkType),
                                                SqlHelper.MakeInParam("@LinkText",SqlDbType.NVarChar,100,fl.linkText),
                                                SqlHelper.MakeInParam("@LinkUrl",SqlDbType.NVarChar,100,fl.linkUrl),
                                                SqlHelper.MakeInParam("@LinkStatus",SqlDbType.Bit,2,fl.LinkStatus),
                                                SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime,4,DateTime.Now),
                                                SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,fl.SortingValue),
                                                SqlHelper.MakeInParam("@Languages", SqlDbType.NVarChar, 20, fl.Languages),
                                                SqlHelper.MakeInParam("@PicPath", SqlDbType.NVarChar, 100, fl.PicPath)
                                             };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), commandParameters);
        }
        
        /// <summary>
        /// Edit friendlink
        /// </summary>
        /// <param name="fl">FriendLink sql clause info</param>
        /// <returns>Affected rows</returns>
        public int EditFriendLink(FriendLink fl)
        {
            builder = new StringBuilder();
            // Languages and AddingTime are not in the SET list, so an edit keeps the values set
            // when the link was added.
            builder.Append("update MisaZo_FriendLink set [LinkType]=@LinkType,[LinkText]=@LinkText,[LinkUrl]=@LinkUrl,[linkStatus]=@linkStatus,[AlteringTime]=@AlteringTime,[SortingValue]=@SortingValue,[PicPath]=@PicPath where [AutoId]=@AutoID");
            SqlParameter[] commandParameters = {SqlHelper.MakeInParam("@LinkType",SqlDbType.Bit,2,fl.linkType),
                                                SqlHelper.MakeInParam("@LinkText",SqlDbType.NVarChar,100,fl.linkText),
                                                SqlHelper.MakeInParam("@LinkUrl",SqlDbType.NVarChar,100,fl.linkUrl),
                                                SqlHelper.MakeInParam("@LinkStatus",SqlDbType.Bit,2,fl.LinkStatus),
                                                SqlHelper.MakeInParam("@AlteringTime",SqlDbType.SmallDateTime,4,DateTime.Now),
                                                SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,fl.SortingValue),
                                                SqlHelper.MakeInParam("@PicPath", SqlDbType.NVarChar, 100, fl.PicPath),
                                                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,fl.AutoId)
                                             };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), commandParameters);
        }
        
        /// <summary>
        /// Delete friendlink
        /// </summary>
        /// <param name="fl">FriendLink sql clause info</param>
        /// <returns>Affected rows</returns>
        public int DelFriendLink(FriendLink fl)
        {
            builder = new StringBuilder();
            // Returns 0 when no link has that AutoId.
            builder.Append("delete from MisaZo_FriendLink where [AutoId]=@AutoId");
            SqlParameter[] commandParameters ={SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,fl.AutoId)};
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), commandParameters);
        }
        
        /// <summary>
        /// Get friendlink's info by AutoId
        /// </summary>
        /// <param name="AutoId">Friend link id</param>
        /// <returns>DataSet</returns>
        public DataSet GetFriendLink(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_FriendLink where [AutoId]=@AutoId");
            SqlParameter[] commandParameters ={SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)};
            // An unknown AutoId returns an empty table.
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), commandParameters);
        }

        /// <summary>
        /// Get all infomation of frindlink
        /// </summary>
        /// <param name="fl">FriendLink sql clause info</param>
        /// <returns>DataSet</returns>
        public DataSet GetFriendLink(FriendLink fl)
        {
            builder = new StringBuilder();
            ArrayList list = new ArrayList();
            // Null LinkStatus leaves out the filter, so both enabled and disabled links are
            // listed, ordered by [SortingValue].
            if (fl.LinkStatus != null)
            {
                builder.Append(" and [LinkStatus]=@LinkStatus");
                list.Add(SqlHelper.MakeInParam("@LinkStatus",SqlDbType.Bit,2,fl.LinkStatus));
            }
            SqlParameter[] commandParameters = (SqlParameter[])list.ToArray(typeof(SqlParameter));
            sqlBuilder = new StringBuilder();
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_FriendLink", fl.ColumnList, builder.ToString(), fl.PageSize, fl.PageIndex, "[SortingValue]"));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), commandParameters);
        }

        /// <summary>
        /// 获取文本形式的LINK显示
        /// </summary>
        /// <param name="fl">FriendLink sql clause info</param>
        /// <returns>DataSet</returns>
        public DataSet GetTextFriendLink(FriendLink fl)
        {
            builder = new StringBuilder();
            // Text links are rows with LinkType 0 and a non-zero LinkStatus, further limited to
            // the operator's current language.
            builder.Append(SqlHelper.SqlBuilder("misazo_friendlink", fl.ColumnList, "and [LinkType]=0 and [LinkStatus]<>0 and [Languages]=@Languages", fl.PageSize, fl.PageIndex, "[SortingValue]"));
            // The language is read from the cookie helper on every call, so the result follows the
            // current operator's setting.
            SqlParameter[] commandParameters ={SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,MisaZoCookie.ReadOperatorCurrLanguage())};
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), commandParameters);
        }

        /// <summary>
        /// 获取图标形式的LINK显示
        /// </summary>
        /// <param name="fl">FriendLink sql clause info</param>
        /// <returns>DataSet</returns>
        public DataSet GetImageFriendLink(FriendLink fl)
        {
            builder = new StringBuilder();
            // Image links are the enabled rows with any non-zero LinkType; unlike the text list,
            // no language filter is applied and no parameters are needed.
            builder.Append(SqlHelper.SqlBuilder("misazo_friendlink", fl.ColumnList, "and [LinkType]<>0 and [LinkStatus]<>0", fl.PageSize, fl.PageIndex, "[SortingValue]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// Search friendlink
        /// </summary>
        /// <param name="fl">FriendLink sql clause info</param>
        /// <returns>DataSet</returns>
        public DataSet SearchFriendLink(FriendLink fl)
        {
            return null;
        }
        #endregion
    }
}
