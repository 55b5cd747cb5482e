/*
 * Builds and runs MySQL statements for three tables: side-bar recommended products, orders and
 * order statuses. Most methods put fresh SQL text into the shared builder field and pass it, with
 * MySqlParameter values, to MySqlHelper. MySqlHelper returns an affected-row count, a DataSet or a
 * single first cell. Side-bar methods pick their table by appending a language string to the table
 * name, while order statuses keep the language in a column. HandleMemberONlinePayRecord chains the
 * member balance lookup, the order cost lookup, a paid-flag update and a balance change, and
 * undoes the order update if the balance change reports no rows.
 */
using System;
using System.Text;
using System.Collections;
using MySql.Data.MySqlClient;
using System.Data;
using MisaZo.Common;
using MisaZo.Entity;

namespace MisaZo.Data
{
    public partial class MySql
    {
        //**************Side栏推荐商品数据层

		public int DelSideView(SideView sv)
		{
            // The shared builder field gets a new StringBuilder before each statement, so no text
            // from an earlier call stays in this one.
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_SideView");
            // Languages is joined straight onto the table name, so a suffix S targets the table
            // MisaZo_SideViewS. This suffix cannot be sent as a parameter, because parameters can
            // only carry values, not identifiers.
            builder.Append(sv.Languages);
            builder.Append(" where [AutoId]=?AutoId");

            MySqlParameter[] parms ={
									MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,sv.AutoId)};
			
			// Returns the affected-row count, which is 0 when no row in that language table has
			// this AutoId.
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parms);
		}

		/// <summary>
		/// Reads by AutoId from the table chosen by sv.Languages, the same way as the delete above.
		/// Both calls need the same Languages value to address the same row.
		/// </summary>
		public DataSet GetSideView(SideView sv)
		{
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_SideView");
            builder.Append(sv.Languages);
            builder.Append(" where [AutoId]=?AutoId");

            MySqlParameter[] parms ={
									MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,sv.AutoId)};

			return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(),parms);
		}

        /// <summary>
        /// Matches on ProId instead of AutoId, with no limit, so the DataSet holds every side-bar
        /// row for that product in the chosen language table.
        /// </summary>
        public DataSet GetSideViewByProId(SideView sv)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_SideView");
            builder.Append(sv.Languages);
            builder.Append(" where [ProId]=?ProId");

            MySqlParameter[] parms ={
									MySqlHelper.MakeInParam("?ProId",MySqlDbType.Int32,4,sv.ProId)};

            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parms);
        }

        /// <summary>
        /// Lists the whole language-suffixed table with the highest SortingValue first; the suffix
        /// is the only variable part of the text.
        /// </summary>
        public DataSet GetSideView(string Languages)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_SideView");
            builder.Append(Languages);
            builder.Append(" order by [SortingValue] desc");

            return MySqlHelper.RunSqlGetDataSet(builder.ToString());


        }

        /// <summary>
        /// Same ordering as the overload above, but always reads the unsuffixed MisaZo_SideView
        /// table.
        /// </summary>
        public DataSet GetSideView()
		{			

			return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_SideView order by [SortingValue] desc");
		}

		public DataSet SearchSideView(SideView sv)
		{
			return null;
		}
		//*******订单数据层

        //更改订单退订状态
        public int UpdateOrderStaus(int AutoId, bool Roler)
        {
            // Roler is written into IsCanceled, so true marks the order as cancelled and false
            // clears the mark; the affected-row count from MySqlHelper is returned.
            builder = new StringBuilder();
            builder.Append("update MisaZo_OrderInfo set IsCanceled=?IsCanceled where AutoId=@AutoId");

            MySqlParameter[] parms ={
									MySqlHelper.MakeInParam("?IsCanceled",MySqlDbType.Bit,2,Roler),
          							MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)};

            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);

        }





		/// <summary>
		/// Inserts one order row with 26 columns, and the values list matches the column list
		/// position by position. Adding a column means adding it to both lists and to parms.
		/// </summary>
		public int AddOrderInfo(OrderInfo oi)
		{
			builder=new StringBuilder();
			builder.Append("insert into MisaZo_OrderInfo([OrderId],[PICode],[MemberId],[TotalCost],[ReceiveSum],[MemberRemarks],[PayModeId],[ShipingModeId],[OrderStatusId]");
			builder.Append(",[ConsigneeName],[Address],[ZipCode],[Telephone],[CellPhone],[Fax],[Email],[AddingTime],[PaidFlag],[Languages],[IsPayByCard],[DeliveryManId],[RelatingCoupons],[PointsDonation],[DeliveryFee],[GoodsFee],[IsNeedBill])values(?OrderId,?PICode,?MemberId,?TotalCost,");
			builder.Append("?ReceiveSum,?MemberRemarks,?PayModeId,?ShipingModeId,?OrderStatusId,?ConsigneeName,?Address,?ZipCode,?Telephone,?CellPhone,");
			builder.Append("?Fax,?Email,?AddingTime,?PaidFlag,?Languages,?IsPayByCard,?DeliveryManId,?RelatingCoupons,?PointsDonation,?DeliveryFee,?GoodsFee,?IsNeedBill)");
			// DeliveryManId is always bound to the constant 0, whatever oi.DeliveryManId holds.
			// Columns such as IsCanceled, DeliveryTime and AlteringTime are not set by this
			// insert.
			MySqlParameter[] parms={
									MySqlHelper.MakeInParam("?OrderId",MySqlDbType.VarChar,50,oi.OrderId),
									MySqlHelper.MakeInParam("?PICode",MySqlDbType.VarChar,50,oi.PICode),
									MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,oi.MemberId),
									MySqlHelper.MakeInParam("?TotalCost",MySqlDbType.Decimal,8,oi.TotalCost),
									MySqlHelper.MakeInParam("?ReceiveSum",MySqlDbType.Decimal,8,oi.ReceiveSum),
									MySqlHelper.MakeInParam("?MemberRemarks",MySqlDbType.VarChar,200,oi.MemberRemarks),
									MySqlHelper.MakeInParam("?PayModeId",MySqlDbType.Int32,4,oi.PayModeId),
									MySqlHelper.MakeInParam("?ShipingModeId",MySqlDbType.Int32,4,oi.ShipingModeId),
									MySqlHelper.MakeInParam("?OrderStatusId",MySqlDbType.Int32,4,oi.OrderStatusId),
									MySqlHelper.MakeInParam("?ConsigneeName",MySqlDbType.VarChar,50,oi.ConsigneeName),
									MySqlHelper.MakeInParam("?Address",MySqlDbType.VarChar,100,oi.Address),
									MySqlHelper.MakeInParam("?ZipCode",MySqlDbType.VarChar,20,oi.ZipCode),
									MySqlHelper.MakeInParam("?Telephone",MySqlDbType.VarChar,20,oi.Telephone),
									MySqlHelper.MakeInParam("?CellPhone",MySqlDbType.VarChar,20,oi.CellPhone),
									MySqlHelper.MakeInParam("?Fax",MySqlDbType.VarChar,20,oi.Fax),
									MySqlHelper.MakeInParam("?Email",MySqlDbType.VarChar,50,oi.Email),
									MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,4,oi.AddingTime),
                                    MySqlHelper.MakeInParam("?PaidFlag",MySqlDbType.Bit,2,oi.PaidFlag),
									MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,oi.Languages),
                                    MySqlHelper.MakeInParam("?IsPayByCard", MySqlDbType.Bit, 2, oi.IsPayByCard),
                                    MySqlHelper.MakeInParam("?DeliveryManId",MySqlDbType.Int32,4,0),
                                    MySqlHelper.MakeInParam("?RelatingCoupons",MySqlDbType.VarChar,200,oi.RelatingCoupons),
                                    MySqlHelper.MakeInParam("?PointsDonation",MySqlDbType.Int32,4,oi.PointsDonation),
                                    MySqlHelper.MakeInParam("?DeliveryFee",MySqlDbType.Decimal,8,oi.DeliveryFee),
                                    MySqlHelper.MakeInParam("?GoodsFee",MySqlDbType.Decimal,8,oi.GoodsFee),
                                    MySqlHelper.MakeInParam("?IsNeedBill",MySqlDbType.Bit,2,oi.IsNeedBill)};

			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parms);
		}

		/// <summary>
		/// Overwrites the back-office fields of the order with this AutoId, leaving identity,
		/// member, address and fee columns as they are. AlteringTime is stamped with this process's
		/// current time, not taken from oi.
		/// </summary>
		public int EditOrderInfo(OrderInfo oi)
		{
			builder=new StringBuilder();
            builder.Append("update MisaZo_OrderInfo set [TotalCost]=?TotalCost,[OrderStatusId]=?OrderStatusId,[IsCanceled]=?IsCanceled,[BackRemarks]=?BackRemarks,[PaidFlag]=?PaidFlag,");
			builder.Append("[DeliveryTime]=?DeliveryTime,[DeliveryManId]=?DeliveryManId,[ExpressBillCode]=?ExpressBillCode,[ReceiveSum]=?ReceiveSum,[IsDeliveried]=?IsDeliveried,[AlteringTime]=?AlteringTime where [AutoId]=?AutoId");
			MySqlParameter[] parms={
									MySqlHelper.MakeInParam("?TotalCost",MySqlDbType.Decimal,8,oi.TotalCost),
									MySqlHelper.MakeInParam("?OrderStatusId",MySqlDbType.Int32,4,oi.OrderStatusId),
                                    MySqlHelper.MakeInParam("?IsCanceled",MySqlDbType.Bit,2,oi.IsCanceled),
									MySqlHelper.MakeInParam("?BackRemarks",MySqlDbType.VarChar,50,oi.BackRemarks),
                                    MySqlHelper.MakeInParam("?PaidFlag",MySqlDbType.Bit,2,oi.PaidFlag),
									MySqlHelper.MakeInParam("?DeliveryTime",MySqlDbType.Date,4,oi.DeliveryTime),
									MySqlHelper.MakeInParam("?DeliveryManId",MySqlDbType.Int32,4,oi.DeliveryManId),
									MySqlHelper.MakeInParam("?ExpressBillCode",MySqlDbType.VarChar,50,oi.ExpressBillCode),
									MySqlHelper.MakeInParam("?ReceiveSum",MySqlDbType.Decimal,8,oi.ReceiveSum),
									MySqlHelper.MakeInParam("?IsDeliveried",MySqlDbType.Bit,2,oi.IsDeliveried),
									MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,4,System.DateTime.Now),
                                    MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,oi.AutoId)};


			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parms);

		}

        /// <summary>
        /// Narrow overload that changes only IsCanceled for one AutoId and leaves every other
        /// column untouched.
        /// </summary>
        public int EditOrderInfo(int AutoId, bool IsCanceled)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_OrderInfo set [IsCanceled]=?IsCanceled where [AutoId]=?AutoId");
            MySqlParameter[] parms ={
									MySqlHelper.MakeInParam("?IsCanceled",MySqlDbType.Bit,2,IsCanceled),
                                    MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)};


            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parms);
        }

        public bool GetIsCanceledValue(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select [IsCanceled] from MisaZo_OrderInfo where [AutoId]=?AutoId");
            MySqlParameter[] parms ={						
									MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId)};

            // The single IsCanceled cell is turned into text and then into a bool by
            // Util.ChangeStrToBool, so the result depends on how that helper reads the driver's
            // text for a bit value.
            return (Util.ChangeStrToBool(MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parms).ToString()));

        }

		public int DelOrderInfo(OrderInfo oi)
		{
			builder=new StringBuilder();
			// Deletes by AutoId only; the rest of oi is ignored.
			builder.Append("delete from MisaZo_OrderInfo where [AutoId]=?AutoId");
			MySqlParameter[] parms=
								{							
									MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,oi.AutoId)};

			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parms);
		}

		public DataSet GetOrderInfo(OrderInfo oi)
		{
			// Paged listing with a null condition, sorted on [AutoId]; the columns and the page
			// come from oi.ColumnList, PageSize and PageIndex.
			return MySqlHelper.RunSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_OrderInfo",oi.ColumnList,null,oi.PageSize,oi.PageIndex,"[AutoId]"));
		}

		public DataSet GetOrderInfo(string orderNo)
		{
			builder=new StringBuilder();
			// Looks up by the OrderId string rather than the numeric AutoId, with no limit on the
			// rows returned.
			builder.Append("select * from MisaZo_OrderInfo where [OrderId]=?OrderId");
			MySqlParameter[] parms={
									MySqlHelper.MakeInParam("?OrderId",MySqlDbType.VarChar,50,orderNo)};

			return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(),parms);
		}

		public DataSet GetOrderInfo()
		{
			// Every order, newest AutoId first.
			return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_OrderInfo order by [AutoId] desc");
		}

		public DataSet SearchOrderInfo(OrderInfo oi)
		{
			// Filters are added only for values that are set: non-empty strings, non-null nullable
			// flags, and a DeliveryTime other than DateTime.MinValue. The text and arr grow in
			// step, so each placeholder written into builder has exactly one parameter in arr.
			builder=new StringBuilder();
			ArrayList arr=new ArrayList();


			if(oi.MemberId!="")
			{
				// Matches anywhere in the column: MemberId "12" becomes the pattern %12%, which
				// also hits 112 or 1203.
				builder.Append(" and [MemberId] like concat('%',?MemberId,'%')");
				arr.Add(MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,oi.MemberId));
			}

			if(oi.ConsigneeName!="")
			{
				builder.Append(" and [ConsigneeName] like concat('%',?ConsigneeName,'%')");
				arr.Add(MySqlHelper.MakeInParam("?ConsigneeName",MySqlDbType.VarChar,50,oi.ConsigneeName));
			}

			// PaidFlag is nullable, so null searches both states, while true or false restricts
			// the result to that state.
			if(oi.PaidFlag.HasValue)
			{
				builder.Append(" and [PaidFlag]=?PaidFlag");
				arr.Add(MySqlHelper.MakeInParam("?PaidFlag",MySqlDbType.Bit,2,oi.PaidFlag));
			}

			if(oi.IsDeliveried.HasValue)
			{
				builder.Append(" and [IsDeliveried]=?IsDeliveried");
				arr.Add(MySqlHelper.MakeInParam("?IsDeliveried",MySqlDbType.Bit,2,oi.IsDeliveried));
			}

			if(oi.IsCanceled.HasValue)
			{
				builder.Append(" and [IsCanceled]=?IsCanceled");
				arr.Add(MySqlHelper.MakeInParam("?IsCanceled",MySqlDbType.Bit,2,oi.IsCanceled));
			}

			// DateTime.MinValue stands for no date chosen. Any other value adds an equality test
			// against DeliveryTime.
			if(!oi.DeliveryTime.Equals(System.DateTime.MinValue))
			{
				builder.Append(" and [DeliveryTime]=?DelivertTime");
				arr.Add(MySqlHelper.MakeInParam("?DelivertTime",MySqlDbType.Date,8,oi.DeliveryTime));
			}
			// ArrayList.ToArray with an element type returns an array that can be cast to
			// MySqlParameter[]. With no filter set, the array is empty and the fragment is an
			// empty string.
			MySqlParameter[] parms=(MySqlParameter[])arr.ToArray(typeof(MySqlParameter));
			// The fragment of " and ..." conditions goes to SqlBuilder as its condition argument,
			// together with the paging values and [AutoId] as the sort column.
			return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_OrderInfo",oi.ColumnList,builder.ToString(),oi.PageSize,oi.PageIndex,"[AutoId]"),parms);
		}


		public int GetOrderAutoIdByOrderId(OrderInfo oi)
		{
			builder=new StringBuilder();
			// limit 1 keeps the result to a single row even if an OrderId occurs more than once.
			builder.Append("Select [AutoId] from MisaZo_OrderInfo where [OrderId]=?OrderId limit 1");
			MySqlParameter[] parms={MySqlHelper.MakeInParam("?OrderId",MySqlDbType.VarChar,50,oi.OrderId)};

			object val=MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(),parms);
			// A null from the first-cell helper, meaning no row matched, becomes 0.
			return val==null?0:(int)val;
		}

		public int GetMemberOrderNumLastThirdDays(OrderInfo oi)
		{
			// The window is the 30 days up to now: a call at 10:00 counts orders whose AddingTime
			// lies between 10:00 thirty days earlier and this moment, both ends included.
			DateTime startTime=System.DateTime.Now.AddDays(-30);
			DateTime endTime=System.DateTime.Now;
			object val=null;
			builder=new StringBuilder();
			builder.Append("Select Count([OrderId]) From MisaZo_OrderInfo Where [AddingTime] >=?StartTime and [AddingTime]<=?EndTime and [MemberId]=?MemberId");

			MySqlParameter[] parms={
									MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,oi.MemberId),
									MySqlHelper.MakeInParam("?StartTime",MySqlDbType.DateTime,8,startTime),
									MySqlHelper.MakeInParam("?EndTime",MySqlDbType.DateTime,8,endTime)};
			val=MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(),parms);
			// Convert.ToInt32 is used rather than a cast, so a count that comes back as a long
			// still converts. A null value maps to 0.
			return val==null?0:Convert.ToInt32(val);
		}

		public decimal GetOrderTotalCost(OrderInfo oi)
		{
			builder=new StringBuilder();
			builder.Append("Select [TotalCost] from MisaZo_OrderInfo where [OrderId]=?orderId");

			MySqlParameter[] parms={MySqlHelper.MakeInParam("?orderId",MySqlDbType.VarChar,50,oi.OrderId)};
			object val=MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(),parms);
			// An OrderId with no row gives 0 here, because a null cell is mapped to 0.
			return val==null?0:(decimal)val;
		}

		/// <summary>
		/// Pays an order from the member balance. It returns -1 when the balance is below the order
		/// cost. It returns 0 when the order row is not marked paid, or when the balance change
		/// reports no rows. Otherwise it returns the row count from AddMemberBalanceAndConsume.
		/// Example: a balance of 100 and a TotalCost of 80 mark the order paid with ReceiveSum 80
		/// and pass -80 to the balance change.
		/// </summary>
		public int HandleMemberONlinePayRecord(Member m,OrderInfo oi)
		{
			decimal balance=GetMemberBalance(m);
			decimal orderprice=GetOrderTotalCost(oi);
			int resultval=0;
			int result=0;
			// An unknown OrderId gives a price of 0, so any non-negative balance passes this test;
			// the update below then touches no row and the method returns 0.
			if(balance>=orderprice)
			{
				//获得订单实收款项
				builder=new StringBuilder();
				builder.Append("Update MisaZo_OrderInfo set [ReceiveSum]=?receiveSum,[PaidFlag]=1 where [OrderId]=?orderId");
				MySqlParameter[] parms1={
											MySqlHelper.MakeInParam("?receiveSum",MySqlDbType.Decimal,8,orderprice),
											MySqlHelper.MakeInParam("?orderId",MySqlDbType.VarChar,50,oi.OrderId)};

				// The order is marked paid before the balance changes, which is why the failure
				// branch below has to reset it.
				resultval=MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parms1);
				if(resultval>0)
				{
					// The negated price is passed, so the balance change receives a deduction: an
					// order of 80 sends -80.
					result=AddMemberBalanceAndConsume(m,-orderprice);
					if(result>0)
					{
						return result;
					}
					else
					{
						// Compensating step: ReceiveSum and PaidFlag go back to 0. Its own row
						// count is ignored, and the method returns 0 in every case.
						builder= new StringBuilder();
						builder.Append("Update MisaZo_OrderInfo set [ReceiveSum]=?receiveSum,[PaidFlag]=0 where [OrderId]=@orderId");
						MySqlParameter[] parms2={
													MySqlHelper.MakeInParam("?receiveSum",MySqlDbType.Decimal,8,0),
													MySqlHelper.MakeInParam("?orderId",MySqlDbType.VarChar,50,oi.OrderId)};
						MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parms2);
						return 0;
					}
				}
				else
					return 0;
			}
			else
				return -1;
		}

		//**********订单状态数据层

		public int AddOrderStatus(OrderStatus os)
		{
			builder=new StringBuilder();
			// AddingTime comes from this process's current time rather than from os.
			builder.Append("insert into MisaZo_OrderStatus([StatusName],[SortingValue],[AddingTime],[BackRemarks],[Languages])values(?StatusName,?SortingValue,?AddingTime,?BackRemarks,?Languages)");
			MySqlParameter[] parms={
									MySqlHelper.MakeInParam("?StatusName",MySqlDbType.VarChar,50,os.StatusName),
									MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,os.SortingValue),
									MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,0,System.DateTime.Now),
									MySqlHelper.MakeInParam("?BackRemarks",MySqlDbType.VarChar,100,os.BackRemarks),
									MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,os.Languages)};

			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parms);
		}

		public int EditOrderStatus(OrderStatus os)
		{
			builder=new StringBuilder();
			// Languages is not part of the update, so a status keeps the language it was created
			// with.
			builder.Append("update MisaZo_OrderStatus set [StatusName]=?StatusName,[SortingValue]=?SortingValue,[AlteringTime]=?AlteringTime,[BackRemarks]=?BackRemarks where [AutoId]=?AutoId");
			MySqlParameter[] parms={
									MySqlHelper.MakeInParam("?StatusName",MySqlDbType.VarChar,50,os.StatusName),
									MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,os.SortingValue),
									MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,0,System.DateTime.Now),
									MySqlHelper.MakeInParam("?BackRemarks",MySqlDbType.VarChar,100,os.BackRemarks),
									MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,os.AutoId)};
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parms);
		}

		public int DelOrderStatus(OrderStatus os)
		{
			builder=new StringBuilder();
			builder.Append("delete from MisaZo_OrderStatus where [AutoId]=?AutoId");
			MySqlParameter[] parms=
								{
									MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,os.AutoId)};

			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),parms);
		}

		
		public DataSet GetOrderStatus(OrderStatus os)
		{
			// Paged listing with no condition, sorted on [SortingValue].
			return MySqlHelper.RunSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_OrderStatus",os.ColumnList,null,os.PageSize,os.PageIndex,"[SortingValue]"));
		}

		
		public DataSet GetOrderStatus(string Languages)
		{
			builder=new StringBuilder();
			// Unlike the side-bar methods, the language here is a column value and is passed as a
			// parameter; the highest SortingValue comes first.
			builder.Append("select * from MisaZo_OrderStatus where [Languages]=?Languages order by [SortingValue] desc");
			MySqlParameter[] parms={
									MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,Languages)};

			return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(),parms);
		}


		public DataSet GetOrderStatus()
		{
			return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_OrderStatus order by [SortingValue] desc");
		}

		public int CheckOrderStatus(OrderStatus os)
		{
			return 0;
			
		}


		public DataSet SearchOrderStatus(OrderStatus os)
		{
			return null;

		}

		
		public string GetStatusName(int autoId)
		{
			builder=new StringBuilder();
			builder.Append("Select [statusname] from MisaZo_OrderStatus where [autoid]=@autoid");
			MySqlParameter[] parms={
					MySqlHelper.MakeInParam("@autoid",MySqlDbType.Int32,4,autoId)};
			object val=MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(),parms);
			
			// A null from the helper becomes string.Empty, so callers get an empty name instead of
			// null.
			return val==null?string.Empty:val.ToString();
		}


		public bool CheckSortingValueDuplicateStatus(OrderStatus os)
		{
			builder=new StringBuilder();
			// Counts rows with this SortingValue across all languages, since Languages is not part
			// of the condition.
			builder.Append("Select count([AutoId]) from MisaZo_OrderStatus where [sortingvalue]=?sortingvalue");
			MySqlParameter[] parms={MySqlHelper.MakeInParam("?sortingvalue",MySqlDbType.Int32,4,os.SortingValue)};
			object val=MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(),parms);
			// True only when the count converts to more than 0; a null result means no duplicate.
			return val!=null && Convert.ToInt32(val)>0;
		}

		public int GetStatusIdBySortingValue(OrderStatus os)
		{
			builder=new StringBuilder();
			// No order by is given, so when several rows share this SortingValue, the row whose
			// AutoId comes back first is not fixed by the query.
			builder.Append("Select [AutoId] from MisaZo_OrderStatus where [SortingValue]=?SortingValue");
			MySqlParameter[] parms={MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,os.SortingValue)};
			
			object val=MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(),parms);
			// Returns 0 when the helper gives back null for no matching row.
			return val==null?0:(int)val;
		}
    }
}
