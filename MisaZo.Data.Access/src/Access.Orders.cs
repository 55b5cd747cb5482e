/*
 * Reads and writes orders in an Access database through OLE DB: order headers in MisaZo_OrderInfo,
 * line items in MisaZo_OrderDetails and status definitions in MisaZo_OrderStatus. The query
 * methods put their SQL text into the shared builder field, create parameters with
 * AccessHelper.MakeInParam in the same order as the placeholders appear, and run the statement
 * through AccessHelper. The result is an affected-row count, a DataSet or the first cell of the
 * result. Orders are addressed either by their text OrderId or by their integer AutoId, and detail
 * rows point to an order through OrderAutoId. Payment and points handling combine several reads
 * and updates, each sent as a separate statement.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.OleDb;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Data
{
    public partial class Access:IDataProvider
    {
        /// <summary>
        /// Overwrites the consignee, contact, language and remark columns of the order whose
        /// OrderId matches oi.OrderId, and returns the affected row count, which is 0 when no order
        /// has that id. The parameter array follows the same order as the placeholders in the
        /// statement, and the id comes last.
        /// </summary>
        public int EditOrderInfoWhenShoppingAddress(OrderInfo oi)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("update misazo_orderinfo set [Languages]=@Languages,[Address]=@Address,[CellPhone]=@CellPhone,[ConsigneeName]=@ConsigneeName,[Telephone]=@Telephone,[Email]=@Email,[Fax]=@Fax,[ZipCode]=@ZipCode,[MemberRemarks]=@MemberRemarks where [orderid]=@OrderId");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,oi.Languages),
            AccessHelper.MakeInParam("@Address",OleDbType.VarChar,100,oi.Address),
            AccessHelper.MakeInParam("@CellPhone",OleDbType.VarChar,20,oi.CellPhone),AccessHelper.MakeInParam("@ConsigneeName",OleDbType.VarChar,50,oi.ConsigneeName),
            AccessHelper.MakeInParam("@Telephone",OleDbType.VarChar,20,oi.Telephone),AccessHelper.MakeInParam("@Email",OleDbType.VarChar,50,oi.Email),
            AccessHelper.MakeInParam("@Fax",OleDbType.VarChar,20,oi.Fax),AccessHelper.MakeInParam("@ZipCode",OleDbType.VarChar,10,oi.ZipCode),
            AccessHelper.MakeInParam("@MemberRemarks",OleDbType.VarChar,200,oi.MemberRemarks),
            AccessHelper.MakeInParam("@OrderId",OleDbType.VarChar,100,oi.OrderId)};

            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paras);
        }

        /// <summary>
        /// Applies a coupon to the order with OrderId orderNo in one UPDATE. It appends the coupon
        /// text after a comma, lowers TotalCost and raises CouponSum by the same amount. For
        /// example, TotalCost 100, CouponSum 0 and a coupon of 15 give TotalCost 85 and CouponSum
        /// 15. A RelatingCoupons value of "A" plus coupon "B" gives "A,B".
        /// </summary>
        public int EditOrderWhenCoupon(string relatingCoupons, decimal couponMoneyValue, string orderNo)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("update misazo_orderinfo set RelatingCoupons=RelatingCoupons+','+@relatingcoupons,TotalCost=TotalCost-@CouponSum,CouponSum=CouponSum+@CouponSum where orderid=@orderid");
            // The OLE DB provider binds parameters by position, not by name, and the statement has
            // four placeholders. The third entry, @CouponSum1, therefore supplies the second
            // @CouponSum. The array must keep this order and length.
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@relatingcoupons",OleDbType.VarChar,50,relatingCoupons),
           AccessHelper.MakeInParam("@CouponSum",OleDbType.Currency,8,couponMoneyValue),
           AccessHelper.MakeInParam("@CouponSum1",OleDbType.Currency,8,couponMoneyValue),
           AccessHelper.MakeInParam("@orderid",OleDbType.VarChar,50,orderNo)};

            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paras);
        }

        /// <summary>
        /// Sets the IsCanceled flag of one order row, found by its AutoId, and returns the affected
        /// row count. UpdateOrderStaus below runs the same update.
        /// </summary>
        public int EditOrderInfo(int AutoId, bool IsCanceled)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("update MisaZo_OrderInfo set [IsCanceled]=@IsCanceled where [AutoId]=@AutoId");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@IsCanceled",OleDbType.Boolean,2,IsCanceled),
                                    AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paras);
        }

        /// <summary>
        /// Returns every column of the order whose orderid equals orderNo. No match gives a DataSet
        /// whose table has no rows.
        /// </summary>
        public DataSet GetOrderInfo(string orderNo)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("select * from  MisaZo_OrderInfo  where [orderid]=@orderid");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@orderid",OleDbType.VarChar,50,orderNo)};
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), paras);
        }

        /// <summary>
        /// Pays an order from the member's stored balance. It returns -1 when the balance is below
        /// the order total, the row count from AddMemberBalanceAndConsume on success, and 0 when
        /// either update changes nothing. GetOrderTotalCost returns 0 for an unknown order, so such
        /// an order passes the balance check for any non-negative balance. The later UPDATE then
        /// matches no row, and the method returns 0.
        /// </summary>
        public int HandleMemberONlinePayRecord(Member m, OrderInfo oi)
        {
            decimal memberBalance = this.GetMemberBalance(m);
            decimal orderTotalCost = this.GetOrderTotalCost(oi);

            int EditRow = 0;
            int addOrConsumeRow = 0;
            // Equal amounts are enough to pay. A balance of 80 against a total of 80 proceeds,
            // while a balance of 50 against 80 returns -1 without touching the database.
            if (memberBalance >= orderTotalCost)
            {

                //balance is more than totalcost,then handle money
                builder = new System.Text.StringBuilder();//改变订单付款状态和签收状态
                // The order is marked first, before any money moves. ReceiveSum records the full
                // total, and -1 is the value Access stores for true in a Yes/No column.
                builder.Append("Update MisaZo_OrderInfo set [ReceiveSum]=@receiveSum,[PaidFlag]=-1 where [OrderId]=@orderId");
                OleDbParameter[] paras ={AccessHelper.MakeInParam("@receiveSum",OleDbType.Currency,8,orderTotalCost),
                                        AccessHelper.MakeInParam("@orderId",OleDbType.VarChar,50,oi.OrderId)};
                EditRow = AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paras);

                if (EditRow > 0)
                {
                    // The balance change is passed as a negative amount, so a total of 80 lowers
                    // the member's balance by 80.
                    addOrConsumeRow = this.AddMemberBalanceAndConsume(m, -orderTotalCost);
                    if (addOrConsumeRow > 0)
                    {
                        return addOrConsumeRow;
                    }
                    else
                    {
                        //会员款项扣除错误，则将订单记录恢复

                        builder = new System.Text.StringBuilder();//改变订单付款状态和签收状态
                        // This is a second UPDATE, not a transaction rollback. It writes
                        // ReceiveSum 0 and PaidFlag 0 back over the row changed above, and its own
                        // row count is ignored.
                        builder.Append("Update MisaZo_OrderInfo set [ReceiveSum]=@receiveSum,[PaidFlag]=0 where [OrderId]=@orderId");
                        OleDbParameter[] paras2 ={AccessHelper.MakeInParam("@receiveSum",OleDbType.Currency,8,0),
                                        AccessHelper.MakeInParam("@orderId",OleDbType.VarChar,50,oi.OrderId)};
                        AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paras2);
                        return 0;
                    }
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -1;//余额不足
            }
        }

        /// <summary>
        /// Reads the IsCanceled column of one order as text and converts it with
        /// Util.ChangeStrToBool, so the result depends on how that helper reads the column's string
        /// form.
        /// </summary>
        public bool GetIsCanceledValue(int AutoId)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("select [IsCanceled] from MisaZo_OrderInfo where [AutoId]=@AutoId");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId)};
            return Util.ChangeStrToBool(AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), paras).ToString());
        }

        /// <summary>
        /// Deletes only the MisaZo_OrderInfo row with the given AutoId. This statement does not
        /// touch the MisaZo_OrderDetails rows whose OrderAutoId points to it.
        /// </summary>
        public int DelOrderInfo(OrderInfo oi)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("delete from MisaZo_OrderInfo where [AutoId]=@AutoId");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,oi.AutoId)};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paras);
        }

        /// <summary>
        /// Returns every column of the order with the given integer AutoId.
        /// </summary>
        public DataSet GetOrderInfo(int AutoId)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("select * from MisaZo_OrderInfo where [AutoId]=@AutoId");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)};
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), paras);
        }

        /// <summary>
        /// Returns one page of orders with no filter. The helper builds the statement from the
        /// table name, oi.ColumnList, a null condition, oi.PageSize, oi.PageIndex and the [AutoId]
        /// column. The statement has no placeholders, so it runs through the parameterless helper.
        /// </summary>
        public DataSet GetOrderInfo(OrderInfo oi)
        {
            builder = new System.Text.StringBuilder();
            builder.Append(AccessHelper.SqlBuilder("MisaZo_OrderInfo", oi.ColumnList, null, oi.PageSize, oi.PageIndex, "[AutoId]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// 查询订单相关信息
        /// </summary>
        public DataSet SearchOrderInfo(OrderInfo oi)
        {
            builder = new System.Text.StringBuilder();
            List<OleDbParameter> paras = new List<OleDbParameter>();


            // An empty MemberId or ConsigneeName means "no filter". A set value matches anywhere
            // in the column, because the pattern is wrapped in % on both sides: "12" matches
            // "A123".
            if (oi.MemberId != "")
            {
                builder.Append(" and [MemberId] like '%'+@MemberId+'%'");
                paras.Add(AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, oi.MemberId));
            }

            if (oi.ConsigneeName != "")
            {
                builder.Append(" and [ConsigneeName] like '%'+@ConsigneeName+'%'");
                paras.Add(AccessHelper.MakeInParam("@ConsigneeName", OleDbType.VarChar, 50, oi.ConsigneeName));
            }
            // PaidFlag, IsDeliveried and IsCanceled filter only when they are not null. A false
            // value still adds a filter that matches unset flags.
            if (oi.PaidFlag != null)
            {
                builder.Append(" and [PaidFlag]=@PaidFlag");
                paras.Add(AccessHelper.MakeInParam("@PaidFlag", OleDbType.Boolean, 2, oi.PaidFlag));
            }

            if (oi.IsDeliveried != null)
            {
                builder.Append(" and [IsDeliveried]=@IsDeliveried");
                paras.Add(AccessHelper.MakeInParam("@IsDeliveried", OleDbType.Boolean, 2, oi.IsDeliveried));
            }

            // A CouponSum of 0 counts as "no filter", so orders with exactly zero coupon value
            // cannot be picked out through this method.
            if (oi.CouponSum != 0)
            {
                builder.Append(" and [CouponSum]=@CouponSum");
                paras.Add(AccessHelper.MakeInParam("@CouponSum", OleDbType.Currency, 4, oi.CouponSum));
            }

            if (oi.IsCanceled != null)
            {
                builder.Append(" and [IsCanceled]=@IsCanceled");
                paras.Add(AccessHelper.MakeInParam("@IsCanceled", OleDbType.Boolean, 2, oi.IsCanceled));
            }

            // DateTime.MinValue means "no date given". Any other value must equal DeliveryTime
            // exactly, including its time part.
            if (!oi.DeliveryTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [DeliveryTime]=@DelivertTime");
                paras.Add(AccessHelper.MakeInParam("@DelivertTime", OleDbType.Date, 8, oi.DeliveryTime));
            }


            
            // When every filter is skipped, builder stays empty and the helper gets an empty
            // condition with no parameters. A second field, sqlBuilder, holds the full statement
            // because builder still holds the condition text passed in here.
            OleDbParameter[] allParas = paras.ToArray();
            sqlBuilder = new System.Text.StringBuilder();
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_OrderInfo", oi.ColumnList, builder.ToString(), oi.PageSize, oi.PageIndex, "[SortingName]"));
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), allParas);
        }

        /// <summary>
        /// Maps the text OrderId to the integer AutoId that detail rows store in OrderAutoId. It
        /// returns 0 when no order matches, and "top 1" keeps only one row if several share the
        /// same OrderId.
        /// </summary>
        public int GetOrderAutoIdByOrderId(OrderInfo oi)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("Select top 1 [AutoId] from misazo_orderinfo where [OrderId]=@OrderId");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@OrderId",OleDbType.VarChar,50,oi.OrderId)};
            object rowid = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), paras);
            if (rowid != null)
            {
                return (int)rowid;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Counts the member's orders whose AddingTime falls between 30 days before now and now,
        /// counting both ends. The two times are written into the SQL as #...# literals using the
        /// default DateTime string format, and only MemberId is passed as a parameter. A null first
        /// cell gives 0.
        /// </summary>
        public int GetMemberOrderNumLastThirdDays(OrderInfo oi)
        {
            DateTime dts = DateTime.Now.AddDays(-30);
            DateTime dte = DateTime.Now;
            object count = null;
            builder = new System.Text.StringBuilder();
            builder.Append("Select Count([OrderId]) From MisaZo_OrderInfo Where [MemberId]=@MemberId and [AddingTime] >=#" + dts + "# and [AddingTime]<=#" + dte + "#");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50,oi.MemberId)};
            count = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), paras);
            if (count != null)
            {
                return (int)count;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the stored TotalCost of the order, or 0 when no order has that OrderId. That 0
        /// is the value HandleMemberONlinePayRecord compares with the member balance.
        /// </summary>
        public decimal GetOrderTotalCost(OrderInfo oi)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("Select [TotalCost] from MisaZo_OrderInfo where [OrderId]=@orderId");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@orderId",OleDbType.VarChar,50,oi.OrderId)};
            object totalcost = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), paras);
            if (totalcost != null)
            {
                return (decimal)totalcost;
            }
            return 0;
        }

        /// <summary>
        /// Returns the same rows as GetOrderInfo(string), but the orderid parameter is declared
        /// with size 100 instead of 50.
        /// </summary>
        public DataSet GetOrderInfoByOrderId(string orderId)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("Select * from misazo_orderinfo where [orderid]=@orderid");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@orderid",OleDbType.VarChar,100,orderId)};
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), paras);
        }

        /// <summary>
        /// Adds oi.PointsDonation to the member's PointNum, found by MemberId. The order's
        /// PointHandled flag is set to true, found by oi.AutoId, only when that member update
        /// changed a row. It returns the flag update's row count, or 0 when no member matched. If
        /// the flag update changes nothing, the points stay added.
        /// </summary>
        public int HandleMemberInfoOfRelatingOrderInfo(OrderInfo oi)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("Update MisaZo_Member set [PointNum]=[PointNum]+@pointsdonation where [MemberId]=@memberid");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@pointsdonation",OleDbType.Integer,4,oi.PointsDonation),
            AccessHelper.MakeInParam("@memberid",OleDbType.VarChar,50,oi.MemberId)};
            int EditLine = 0;
            EditLine = AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paras);
            if (EditLine > 0)
            {
                builder = new System.Text.StringBuilder();
                builder.Append("update misazo_orderinfo set [PointHandled]=@PointHandled where [autoid]=@autoid");
                OleDbParameter[] paras1 ={AccessHelper.MakeInParam("@PointHandled",OleDbType.Boolean,2,true),
            AccessHelper.MakeInParam("@autoid",OleDbType.Integer,4,oi.AutoId)};
                return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paras1);
            }
            else
            {
                return EditLine;
            }
        }

        /// <summary>
        /// Inserts a status definition and stamps AddingTime with the current local time, not a
        /// value from os.
        /// </summary>
        public int AddOrderStatus(OrderStatus os)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("insert into MisaZo_OrderStatus([StatusName],[SortingValue],[AddingTime],[BackRemarks],[Languages])values(@StatusName,@SortingValue,@AddingTime,@BackRemarks,@Languages)");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@StatusName",OleDbType.VarChar,50,os.StatusName),
            AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,os.SortingValue),
            AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,0,System.DateTime.Now),
            AccessHelper.MakeInParam("@BackRemarks",OleDbType.VarChar,100,os.BackRemarks),
            AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,os.Languages)};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paras);
        }

        /// <summary>
        /// Updates the name, sorting value and remarks of the status with os.AutoId and stamps
        /// AlteringTime with the current time. Languages is not part of this update, so it keeps
        /// the value written at insert time.
        /// </summary>
        public int EditOrderStatus(OrderStatus os)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("update MisaZo_OrderStatus set [StatusName]=@StatusName,[SortingValue]=@SortingValue,[AlteringTime]=@AlteringTime,[BackRemarks]=@BackRemarks where [AutoId]=@AutoId");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@StatusName",OleDbType.VarChar,50,os.StatusName),
            AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,os.SortingValue),
            AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,0,System.DateTime.Now),
            AccessHelper.MakeInParam("@BackRemarks",OleDbType.VarChar,100,os.BackRemarks),
            AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,os.AutoId)};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paras);
        }

        /// <summary>
        /// Deletes the status definition with os.AutoId and returns the affected row count.
        /// </summary>
        public int DelOrderStatus(OrderStatus os)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("delete from MisaZo_OrderStatus where [AutoId]=@AutoId");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,os.AutoId)};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paras);
        }

        /// <summary>
        /// Returns every column of the status definition with the given AutoId.
        /// </summary>
        public DataSet GetOrderStatus(int AutoId)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("select * from MisaZo_OrderStatus where [AutoId]=@AutoId");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)};
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), paras);
        }

        /// <summary>
        /// Returns one page of status definitions with no filter, ordered through the
        /// [SortingValue] column.
        /// </summary>
        public DataSet GetOrderStatus(OrderStatus os)
        {
            builder = new System.Text.StringBuilder();
            builder.Append(AccessHelper.SqlBuilder("MisaZo_OrderStatus", os.ColumnList, null, os.PageSize, os.PageIndex, "[SortingValue]"));
            return AccessHelper.RunSqlGetDataSet(builder.ToString());
        }

        public int CheckOrderStatus(OrderStatus os)
        {
            return 0;
        }

        public DataSet SearchOrderStatus(OrderStatus os)
        {
            return null;
        }

        /// <summary>
        /// Returns true when at least one status row already uses os.SortingValue. That count
        /// includes os itself if it is already stored with that value. The null and DBNull checks
        /// and Convert.ToInt32 handle an empty or non-Int32 count before the comparison.
        /// </summary>
        public bool CheckSortingValueDuplicateStatus(OrderStatus os)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("Select count([AutoId]) from MisaZo_OrderStatus where [sortingvalue]=@sortingvalue");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@sortingvalue",OleDbType.Integer,4,os.SortingValue)};
            object count = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), paras);

            if (count != null && count != DBNull.Value && Convert.ToInt32(count) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the AutoId of a status with the given sorting value, or 0 when there is none.
        /// The query has no ORDER BY, so when several rows share the value, the returned id is
        /// whichever row the first cell comes from.
        /// </summary>
        public int GetStatusIdBySortingValue(OrderStatus os)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("Select [AutoId] from MisaZo_OrderStatus where [SortingValue]=@SortingValue");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@SortingValue",OleDbType.Integer,4,os.SortingValue)};
            object statusId = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), paras);
            if (statusId != null)
            {
                return (int)statusId;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the status name for an AutoId, or string.Empty when no row matches.
        /// </summary>
        public string GetStatusName(int autoId)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("Select [statusname] from MisaZo_OrderStatus where [autoid]=@autoid");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@autoid",OleDbType.Integer,4,autoId)};
            object status = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), paras);

            if (status != null)
            {
                return status.ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Sets IsCanceled from Roler for the order with the given AutoId. It runs the same
        /// statement as EditOrderInfo.
        /// </summary>
        public int UpdateOrderStaus(int AutoId,bool Roler)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("update MisaZo_OrderInfo set IsCanceled=@IsCanceled where AutoId=@AutoId");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@IsCanceled",OleDbType.Boolean,2,Roler),
            AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paras);
        }

        /// <summary>
        /// Lists the product name, unit price, item count and final sum of each line of one order.
        /// The subquery turns the text orderid into the AutoId that detail rows store in
        /// orderautoid. The join keeps only lines whose product row still exists.
        /// </summary>
        public DataSet GetOrderProList(string orderId)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("select misazo_product.proname,misazo_orderdetails.UnitPrice,misazo_orderdetails.itemnum,misazo_orderdetails.finalsum from misazo_product,misazo_orderdetails where misazo_product.autoid=misazo_orderdetails.proid and misazo_orderdetails.orderautoid=(select autoid from misazo_orderinfo where orderid=@orderid)");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@orderid",OleDbType.VarChar,50,orderId)};
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), paras);
        }

        /// <summary>
        /// Inserts one order line. OrderAutoId must be the integer AutoId of the parent order, such
        /// as the value from GetOrderAutoIdByOrderId. AddingTime comes from od, unlike the status
        /// insert, which stamps the current time.
        /// </summary>
        public int AddOrderDetails(OrderDetails od)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("insert into MisaZo_OrderDetails([OrderAutoId],[ProId],[ItemNum],[IsBuyByPoint],[FinalSum],[AddingTime],[Languages],[UnitPrice],[Weight],[BackRemarks])values(");
            builder.Append("@OrderAutoId,@ProId,@ItemNum,@IsBuyByPoint,@FinalSum,@AddingTime,@Languages,@UnitPrice,@Weight,@BackRemarks)");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@OrderAutoId",OleDbType.Integer,4,od.OrderAutoId),
            AccessHelper.MakeInParam("@ProId",OleDbType.Integer,4,od.ProId),AccessHelper.MakeInParam("@ItemNum",OleDbType.Decimal,9,od.ItemNum),
            AccessHelper.MakeInParam("@IsBuyByPoint",OleDbType.Boolean,2,od.IsBuyByPoint),
            AccessHelper.MakeInParam("@FinalSum",OleDbType.Currency,8,od.FinalSum),
            AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,4,od.AddingTime),
            AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,od.Languages),
            AccessHelper.MakeInParam("@UnitPrice",OleDbType.Currency,8,od.UnitPrice),
            AccessHelper.MakeInParam("@Weight",OleDbType.Decimal,8,od.Weight),
            AccessHelper.MakeInParam("@BackRemarks",OleDbType.VarChar,200,od.BackRemarks)};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paras);
        }

        /// <summary>
        /// Updates the quantity, price, weight, remarks and point-purchase flag of the line with
        /// od.AutoId, and stamps AlteringTime with the current time. The parent order, product and
        /// language of the line stay unchanged.
        /// </summary>
        public int EditOrderDetails(OrderDetails od)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("update MisaZo_OrderDetails set [ItemNum]=@ItemNum,[IsBuyByPoint]=@IsBuyByPoint,[FinalSum]=@FinalSum,[BackRemarks]=@BackRemarks,[AlteringTime]=@AlteringTime,[UnitPrice]=@UnitPrice,[Weight]=@Weight where [AutoId]=@AutoId");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@ItemNum",OleDbType.Decimal,9,od.ItemNum),
            AccessHelper.MakeInParam("@IsBuyByPoint",OleDbType.Boolean,2,od.IsBuyByPoint),
            AccessHelper.MakeInParam("@FinalSum",OleDbType.Currency,8,od.FinalSum),
            AccessHelper.MakeInParam("@BackRemarks",OleDbType.VarChar,100,od.BackRemarks),
            AccessHelper.MakeInParam("@AlteringTime",OleDbType.Date,4,System.DateTime.Now),
            AccessHelper.MakeInParam("@UnitPrice",OleDbType.Currency,8,od.UnitPrice),
            AccessHelper.MakeInParam("@Weight",OleDbType.Decimal,8,od.Weight),
            AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,od.AutoId)};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paras);
        }

        /// <summary>
        /// Deletes one order line by its own AutoId. This leaves the parent order's TotalCost as it
        /// is.
        /// </summary>
        public int DelOrderDetails(OrderDetails od)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("delete from MisaZo_OrderDetails where [AutoId]=@AutoId");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,od.AutoId)};
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), paras);
        }

        /// <summary>
        /// Returns every column of the order line with the given AutoId.
        /// </summary>
        public DataSet GetOrderDetails(int AutoId)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("select * from MisaZo_OrderDetails where [AutoId]=@AutoId");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)};
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), paras);
        }

        /// <summary>
        /// Returns all lines of the order whose AutoId is od.OrderAutoId, each with the product's
        /// proname and procode added. This is an inner join, so a line whose ProId has no product
        /// row is left out.
        /// </summary>
        public DataSet GetOrderDetailsByOrderAutoId(OrderDetails od)
        {
            builder = new System.Text.StringBuilder();
            builder.Append("Select misazo_product.[proname] as proname,misazo_product.[procode] as procode,misazo_orderdetails.* from MisaZo_OrderDetails,MisaZo_Product where MisaZo_OrderDetails.[ProId]=MisaZo_Product.[AutoId] and  MisaZo_OrderDetails.[OrderAutoId]=@OrderAutoId");
            OleDbParameter[] paras ={AccessHelper.MakeInParam("@OrderAutoId",OleDbType.Integer,4,od.OrderAutoId)};
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), paras);
        }
    }
}
