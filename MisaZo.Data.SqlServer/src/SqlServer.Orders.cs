/*
 * Reads and writes SQL Server data for products, per-language product side views and orders. Each
 * method rebuilds the shared builder field with SQL text, binds values through
 * SqlHelper.MakeInParam and runs the statement through SqlHelper. Reads return a DataSet and
 * writes return the affected-row count. Paged lists go through SqlHelper.SqlBuilder, given a
 * table, column list, where fragment, page size, page index and sort column. Orders are found
 * either by the numeric AutoId or by the OrderId string. The online payment path updates the
 * order, then changes the member balance, and undoes the order update if the balance change
 * reports no rows.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections;
using MisaZo.Common;
using MisaZo.Entity;

namespace MisaZo.Data
{
	/// <summary>
	/// 应用于Sql server数据库的DAL层类
	/// </summary>
	public partial class SqlServer : IDataProvider
	{
		#region 商品

		/// <summary>
		/// Builds a filtered, paged product query from whichever fields of p are set. Each field
		/// counts as unset at its default: 0 for the ids, "" for the text fields, null for the
		/// flags and DateTime.MinValue for AddingTime. Only set fields add a condition and a
		/// parameter, so all defaults give an empty where fragment and no parameters.
		/// </summary>
		public DataSet SearchProduct( Product p )
		{
			// Both builders are fields shared by the class, so they are replaced here to keep text
			// from an earlier call out of this query.
			builder = new StringBuilder();
			sqlBuilder = new StringBuilder();
			ArrayList sqlParamList = new ArrayList();

			// Every condition starts with " and ", and the collected fragment goes to
			// SqlHelper.SqlBuilder as the where argument. The SQL name and the parameter name are
			// added together, so the two always match.
			if ( p.AutoId != 0 )
			{
				builder.Append( " and [AutoId]=@AutoId" );

				sqlParamList.Add(SqlHelper.MakeInParam( "@AutoId",SqlDbType.Int,4,p.AutoId));
			}
			if ( p.ProCode != "" )
			{
				// The code is bound as a parameter and the wildcards are joined in SQL, so this
				// matches ProCode anywhere in the column.
				builder.Append( " and [ProCode] like '%'+@ProCode+'%'" );

				sqlParamList.Add(SqlHelper.MakeInParam( "@ProCode",SqlDbType.NVarChar,50,p.ProCode));
			}

			if ( p.ParentId != 0 )
			{
				builder.Append( " and [ParentId]=@ParentId" );


				sqlParamList.Add(SqlHelper.MakeInParam( "@ParentId",SqlDbType.Int,4,p.ParentId));
			}

			if ( p.BrandId != 0 )
			{
				builder.Append( " and [BrandId]=@BrandId" );


				sqlParamList.Add(SqlHelper.MakeInParam( "@BrandId",SqlDbType.Int,4,p.BrandId));
			}
			if ( p.ProName != "" )
			{
				builder.Append( " and [ProName] like '%'+@ProName+'%'" );

				sqlParamList.Add(SqlHelper.MakeInParam( "@ProName",SqlDbType.NVarChar,50,p.ProName));
			}
			if ( p.Description != "" )
			{
				builder.Append( " and [Description] like '%'+@Description+'%'" );

				sqlParamList.Add(SqlHelper.MakeInParam( "@Description",SqlDbType.NVarChar,50,p.Description));
			}
			// The flag tests compare against null, so false still adds a condition and matches
			// rows whose bit is 0.
			if ( p.IsPublished != null )
			{
				builder.Append( " and [IsPublished]=@IsPublished" );


				sqlParamList.Add(SqlHelper.MakeInParam( "@IsPublished",SqlDbType.Bit,2,p.IsPublished));
			}
			if ( p.IsGift != null )
			{
				builder.Append( " and [IsGift]=@IsGift" );

				sqlParamList.Add(SqlHelper.MakeInParam( "@IsGift",SqlDbType.Bit,2,p.IsGift));
			}
			if ( p.IsHot != null )
			{
				builder.Append( " and [IsHot]=@IsHot" );

				sqlParamList.Add(SqlHelper.MakeInParam( "@IsHot",SqlDbType.Bit,2,p.IsHot));
			}
			if ( p.IsRecommended != null )
			{
				builder.Append( " and [IsRecommended]=@IsRecommended" );


				sqlParamList.Add(SqlHelper.MakeInParam( "@IsRecommended",SqlDbType.Bit,2,p.IsRecommended));
			}
			if ( p.IsSpecial != null )
			{
				builder.Append( " and [IsSpecial]=@IsSpecial" );


				sqlParamList.Add(SqlHelper.MakeInParam( "@IsSpecial",SqlDbType.Bit,2,p.IsSpecial));
			}
			if ( p.IsNew != null )
			{
				builder.Append( " and [IsNew]=@IsNew" );


				sqlParamList.Add(SqlHelper.MakeInParam( "@IsNew",SqlDbType.Bit,2,p.IsNew));
			}
			if ( p.AddingTime!=DateTime.MinValue )
			{
				// This matches the whole day that begins at the given value. For a value at
				// midnight, rows from that midnight up to the next midnight match. For a value at
				// 15:00, the window runs from 15:00 to 15:00 the next day.
				builder.Append( " and [AddingTime]>=@AddingTime and [AddingTime]<dateadd(day,1,@AddingTime)" );

				sqlParamList.Add(SqlHelper.MakeInParam( "@AddingTime",SqlDbType.SmallDateTime,8,p.AddingTime));
			}

			// A null IsAsc calls the overload without a direction. True or false is passed through
			// as the ascending argument.
			if ( p.IsAsc != null )
			{
				if ( p.IsAsc.Equals( true ) )
				{
					
					sqlBuilder.Append( SqlHelper.SqlBuilder("MisaZo_Product",p.ColumnList,builder.ToString(),p.PageSize,p.PageIndex,p.SortingName,true));
				}
				else
				{
					
					sqlBuilder.Append( SqlHelper.SqlBuilder("MisaZo_Product",p.ColumnList,builder.ToString(),p.PageSize,p.PageIndex,p.SortingName,false));
				}
			}
			else
			{
					sqlBuilder.Append( SqlHelper.SqlBuilder("MisaZo_Product",p.ColumnList,builder.ToString(),p.PageSize,p.PageIndex,p.SortingName));
			}

			// When no filter was set, the list is empty and an empty parameter array is passed.
			SqlParameter[] sqlParams = (SqlParameter[])sqlParamList.ToArray(typeof(SqlParameter));//将arrayList转成数组

			return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(),sqlParams);
		}


		/// <summary>
		/// Lists products whose IsGift is neither 0 nor NULL, paged by p and sorted by
		/// SortingValue. Nothing is bound, so it uses the plain RunSqlGetDataSet.
		/// </summary>
		public DataSet GetGiftedProduct( Product p )
		{
			builder = new StringBuilder();

			builder.Append( SqlHelper.SqlBuilder("MisaZo_Product",p.ColumnList,"[IsGift]<>0 and [IsGift] is not null",p.PageSize,p.PageIndex,"[SortingValue]"));

			return SqlHelper.RunSqlGetDataSet(builder.ToString());
		}
		#endregion

		#region 侧视图
		/// <summary>
		/// 增加侧视图 
		/// </summary>
		///	<param name="sv">SideView实体</param>
		/// <returns></returns>
		public int AddSideView( SideView sv )
		{
			builder = new StringBuilder();
			builder.Append( "insert into " );
			// The table name is built from Languages, so side views are stored per language in
			// tables named MisaZo_SideView followed by that suffix.
			builder.Append( QuoteSideViewTable( sv.Languages ) );
			builder.Append( " ([ProId],[LargeViewPath],[SmallViewPath],[AddingTime],[SortingValue])values(@ProId,@LargeViewPath,@SmallViewPath,@AddingTime,@SortingValue)" );

			SqlParameter[] sqlParams =
				{
					SqlHelper.MakeInParam( "@ProId",SqlDbType.Int,4,sv.ProId),
					SqlHelper.MakeInParam( "@LargeViewPath",SqlDbType.NVarChar,100,sv.LargeViewPath),
					SqlHelper.MakeInParam( "@SmallViewPath",SqlDbType.NVarChar,100,sv.SmallViewPath),
					SqlHelper.MakeInParam( "@AddingTime",SqlDbType.SmallDateTime,4,DateTime.Now),
					SqlHelper.MakeInParam( "@SortingValue",SqlDbType.Int,4,sv.SortingValue)
				};
												
			return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sqlParams);
		}

		/// <summary>
		/// 修改侧视图
		/// </summary>
		///	<param name="sv">SideView实体</param>
		/// <returns></returns>
		public int EditSideView( SideView sv )
		{
			builder = new StringBuilder();
			// GetSideView(int) and the paged GetSideView always use the bare
			// MisaZo_SideView table and ignore Languages, unlike add, edit, delete and
			// GetSideViewByProId.
			builder.Append( "update " );
			builder.Append( QuoteSideViewTable( sv.Languages ) );
			// A count of 0 means no row in that language table has this AutoId.
			builder.Append( " set [ProId]=@ProId,[LargeViewPath]=@LargeViewPath,[SmallViewPath]=@SmallViewPath,[AlteringTime]=@AlteringTime,[SortingValue]=@SortingValue where [AutoId]=@AutoId" );

			SqlParameter[] sqlParams =
				{
					SqlHelper.MakeInParam( "@ProId",SqlDbType.Int,4,sv.ProId),
					SqlHelper.MakeInParam( "@LargeViewPath",SqlDbType.NVarChar,100,sv.LargeViewPath),
					SqlHelper.MakeInParam( "@SmallViewPath",SqlDbType.NVarChar,100,sv.SmallViewPath),
					SqlHelper.MakeInParam( "@AlteringTime",SqlDbType.SmallDateTime,4,DateTime.Now),
					SqlHelper.MakeInParam( "@SortingValue",SqlDbType.Int,4,sv.SortingValue),
					SqlHelper.MakeInParam( "@AutoId",SqlDbType.Int,4,sv.AutoId)
				};
												
			return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sqlParams);
		}

		/// <summary>
		/// 删除侧视图
		/// </summary>
		///	<param name="sv">SideView实体</param>
		/// <returns></returns>
		public int DelSideView( SideView sv )
		{
			builder = new StringBuilder();
			builder.Append( "delete from " );
			builder.Append( QuoteSideViewTable( sv.Languages ) );
			builder.Append( " where [AutoId]=@AutoId" );

			SqlParameter[] sqlParams =
				{
					SqlHelper.MakeInParam( "@AutoId",SqlDbType.Int,4,sv.AutoId)
				};
												
			return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sqlParams);
		}

		/// <summary>
		/// 获取一个侧视图
		/// </summary>
		///	<param name="AutoId">侧视图的AutoId</param>
		/// <returns>返回一个包含所有查询出的侧视图记录的结果集</returns>
		public DataSet GetSideView( int AutoId )
		{
			builder = new StringBuilder();
			builder.Append( "select * from MisaZo_SideView" );
			builder.Append( " where [AutoId]=@AutoId" );

			SqlParameter[] sqlParams =
				{
					SqlHelper.MakeInParam( "@AutoId",SqlDbType.Int,4,AutoId)
				};
												
			return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), sqlParams);
		}

		/// <summary>
		/// 根据ProId获取一个侧视图
		/// </summary>
		///	<param name="sv">SideView实体</param>
		/// <returns>返回一个包含所有查询出的侧视图记录的结果集</returns>
		public DataSet GetSideViewByProId( SideView sv )
		{
			builder = new StringBuilder();
			builder.Append( "select * from " );
			builder.Append( QuoteSideViewTable( sv.Languages ) );
			builder.Append( " where [ProId]=@ProId" );

			SqlParameter[] sqlParams =
				{
					SqlHelper.MakeInParam( "@ProId",SqlDbType.Int,4,sv.ProId)
				};
												
			return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), sqlParams);
		}

		/// <summary>
		/// 获取侧视图
		/// </summary>
		///	<param name="sv">SideView实体</param>
		/// <returns>返回一个包含所有查询出的侧视图记录的结果集</returns>
		public DataSet GetSideView( SideView sv )
		{
			builder = new StringBuilder();

		
			builder.Append( SqlHelper.SqlBuilder("MisaZo_SideView",sv.ColumnList,null,sv.PageSize,sv.PageIndex,"[SortingValue]"));
												
			return SqlHelper.RunSqlGetDataSet(builder.ToString());
		}

		/// <summary>
		/// 搜索侧视图
		/// </summary>
		///	<param name="sv">SideView实体</param>
		/// <returns>返回一个包含所有查询出的侧视图记录的结果集</returns>
		public DataSet SearchSideView( SideView sv )
		{
			return null;
		}

		/// <summary>
		/// Joins the base name and the language suffix, then quotes the result as one identifier.
		/// For example, "en" gives [MisaZo_SideViewen], and null leaves just [MisaZo_SideView].
		/// QuoteIdentifier doubles any ']' in the suffix, so the suffix cannot close the bracket
		/// early.
		/// </summary>
		private static string QuoteSideViewTable( string languages )
		{
			return new SqlCommandBuilder().QuoteIdentifier( "MisaZo_SideView" + languages );
		}
		#endregion

		#region 订单
	
		/// <summary>
		/// 增加订单
		/// </summary>
		/// <param name="oi">OrderInfo实体</param>
		/// <returns></returns>
		public int AddOrderInfo( OrderInfo oi )
		{
			builder = new StringBuilder();
			builder.Append( "insert into MisaZo_OrderInfo([OrderId],[PICode],[MemberId],[TotalCost],[ReceiveSum],[MemberRemarks],[PayModeId],[ShipingModeId],[OrderStatusId]" );
			builder.Append( ",[ConsigneeName],[Address],[ZipCode],[Telephone],[CellPhone],[Fax],[Email],[AddingTime],[PaidFlag],[Languages],[IsPayByCard],[DeliveryManId],[RelatingCoupons],[PointsDonation],[DeliveryFee],[GoodsFee],[IsNeedBill])values(@OrderId,@PICode,@MemberId,@TotalCost," );
			builder.Append( "@ReceiveSum,@MemberRemarks,@PayModeId,@ShipingModeId,@OrderStatusId,@ConsigneeName,@Address,@ZipCode,@Telephone,@CellPhone,@Fax,@Email,@AddingTime,@PaidFlag,@Languages,@IsPayByCard,@DeliveryManId,@RelatingCoupons,@PointsDonation,@DeliveryFee,@GoodsFee,@IsNeedBill)" );

			// GetMinSortingValueAutoId runs its own query while this array is built, so the status
			// lookup happens before the insert and in a separate call.
			SqlParameter[] sqlParams =
				{
					SqlHelper.MakeInParam("@OrderId",SqlDbType.NVarChar, 50, oi.OrderId ),
					SqlHelper.MakeInParam("@PICode",SqlDbType.NVarChar, 50, oi.PICode ),
					SqlHelper.MakeInParam("@MemberId",SqlDbType.NVarChar, 50, oi.MemberId ),
					SqlHelper.MakeInParam("@TotalCost",SqlDbType.Money, 8, oi.TotalCost ),
					SqlHelper.MakeInParam("@ReceiveSum",SqlDbType.Money, 8, oi.ReceiveSum ),
					SqlHelper.MakeInParam("@MemberRemarks",SqlDbType.NVarChar, 200, oi.MemberRemarks ),
					SqlHelper.MakeInParam("@PayModeId",SqlDbType.Int, 4, oi.PayModeId ),
					SqlHelper.MakeInParam("@ShipingModeId",SqlDbType.Int, 4, oi.ShipingModeId ),
					SqlHelper.MakeInParam("@OrderStatusId",SqlDbType.Int, 4, GetMinSortingValueAutoId() ),
					SqlHelper.MakeInParam("@ConsigneeName",SqlDbType.NVarChar, 50, oi.ConsigneeName ),
					SqlHelper.MakeInParam("@Address",SqlDbType.NVarChar, 100, oi.Address ),
					SqlHelper.MakeInParam("@ZipCode",SqlDbType.NVarChar, 20, oi.ZipCode ),
					SqlHelper.MakeInParam("@Telephone",SqlDbType.NVarChar, 20, oi.Telephone ),
					SqlHelper.MakeInParam("@CellPhone",SqlDbType.NVarChar, 20, oi.CellPhone ),
					SqlHelper.MakeInParam("@Fax",SqlDbType.NVarChar, 20, oi.Fax),
					SqlHelper.MakeInParam("@Email",SqlDbType.NVarChar, 50, oi.Email ),
					SqlHelper.MakeInParam("@AddingTime",SqlDbType.SmallDateTime, 4, oi.AddingTime ),
					SqlHelper.MakeInParam("@PaidFlag",SqlDbType.Bit, 2, oi.PaidFlag ),
					SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar, 20, oi.Languages ),
					SqlHelper.MakeInParam("@IsPayByCard",SqlDbType.Bit, 2, oi.IsPayByCard ),
					SqlHelper.MakeInParam("@DeliveryManId",SqlDbType.Int, 4, 0 ),
					SqlHelper.MakeInParam("@RelatingCoupons",SqlDbType.NVarChar, 200, oi.RelatingCoupons ),
					SqlHelper.MakeInParam("@PointsDonation",SqlDbType.Int,4, oi.PointsDonation ),
					SqlHelper.MakeInParam("@DeliveryFee",SqlDbType.Money,8, oi.DeliveryFee ),
					SqlHelper.MakeInParam("@GoodsFee",SqlDbType.Money,8, oi.GoodsFee ),
					SqlHelper.MakeInParam("@IsNeedBill",SqlDbType.Bit,2, oi.IsNeedBill )
				};
												
			return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sqlParams);
		}
	
		/// <summary>
		/// 获取最小排序值的id
		/// </summary>
		/// <returns></returns>
		public int GetMinSortingValueAutoId(  )
		{
			// The subquery finds the lowest sortingvalue, and the outer query returns that
			// status's autoid. If several statuses share the minimum, the first cell of the result
			// decides, and the query sets no order. An empty status table gives a null result,
			// which becomes 0.
			object result=SqlHelper.RunSqlGetFirstCellValue("select [autoid] from misazo_orderstatus where [sortingvalue]=(select min(sortingvalue) from misazo_orderstatus)");
			return result==null?0:Util.ChangeStrToInt(result.ToString());
		}
		/// <summary>
		/// 应用优惠券后修改订单
		/// </summary>
		/// <param name="couponOdd"></param>
		/// <param name="couponNo"></param>
		/// <param name="orderId"></param>
		/// <returns></returns>
		public int HandleOrderByCoupon( decimal couponOdd, string couponNo,string orderId )
		{
			builder = new StringBuilder();
			builder.Append("update misazo_orderinfo set [totalcost]=[totalcost]-@couponvalue ,[RelatingCoupons]=[RelatingCoupons]+@couponno where [OrderId]=@OrderId");
			SqlParameter[] sqlParams =					
			{
				SqlHelper.MakeInParam("@couponvalue",SqlDbType.Decimal, 8, couponOdd),
				SqlHelper.MakeInParam("@couponno",SqlDbType.NVarChar, 50, couponNo),
				SqlHelper.MakeInParam("@orderid",SqlDbType.NVarChar, 100, orderId)
			};

			return SqlHelper.RunParamedSqlReturnAffectedRowNum( builder.ToString(),sqlParams );
		}
		/// <summary>
		/// 编辑订单
		/// </summary>
		/// <param name="oi">OrderInfo实体</param>
		/// <returns></returns>
		public int EditOrderInfo( OrderInfo oi )
		{
			builder = new StringBuilder();
			builder.Append( "update MisaZo_OrderInfo set [TotalCost]=@TotalCost,[OrderStatusId]=@OrderStatusId,[IsCanceled]=@IsCanceled" );
			builder.Append( ",[BackRemarks]=@BackRemarks,[PaidFlag]=@PaidFlag,[DeliveryTime]=@DeliveryTime,[DeliveryManId]=@DeliveryManId,[ExpressBillCode]=@ExpressBillCode" );
			builder.Append(",[ReceiveSum]=@ReceiveSum");
			builder.Append( " where AutoId=@AutoId" );


			SqlParameter[] sqlParams =
				{
					SqlHelper.MakeInParam("@TotalCost",SqlDbType.Money, 8, oi.TotalCost ),
					SqlHelper.MakeInParam("@OrderStatusId",SqlDbType.Int, 4, oi.OrderStatusId ),
					SqlHelper.MakeInParam("@IsCanceled",SqlDbType.Bit, 2, oi.IsCanceled ),
					SqlHelper.MakeInParam("@BackRemarks",SqlDbType.NVarChar, 50, oi.BackRemarks ),
					SqlHelper.MakeInParam("@PaidFlag",SqlDbType.Bit, 2, oi.PaidFlag ),
					SqlHelper.MakeInParam("@DeliveryTime",SqlDbType.SmallDateTime, 4, oi.DeliveryTime ),
					SqlHelper.MakeInParam("@DeliveryManId",SqlDbType.Int, 4, oi.DeliveryManId ),	
					SqlHelper.MakeInParam("@ExpressBillCode",SqlDbType.NVarChar, 50, oi.ExpressBillCode ),
					SqlHelper.MakeInParam("@ReceiveSum",SqlDbType.Money, 8, oi.ReceiveSum ),
					SqlHelper.MakeInParam("@AutoId",SqlDbType.Int, 4, oi.AutoId )
				};
												
			return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sqlParams);
		}
		/// <summary>
		/// 应用优惠券修改订单
		/// </summary>
		/// <param name="relatingCoupons"></param>
		/// <param name="couponMoneyValue"></param>
		/// <param name="orderNo"></param>
		/// <returns></returns>
		public int EditOrderWhenCoupon( string relatingCoupons,decimal couponMoneyValue, string orderNo )
		{
			builder = new StringBuilder();
			builder.Append( "update misazo_orderinfo set RelatingCoupons=RelatingCoupons+','+@relatingcoupons,TotalCost=TotalCost-@CouponSum,CouponSum=CouponSum+@CouponSum where orderid=@orderid" );

			SqlParameter[] sqlParams =
				{
					SqlHelper.MakeInParam("@relatingcoupons",SqlDbType.VarChar, 50, relatingCoupons ),
					SqlHelper.MakeInParam("@CouponSum",SqlDbType.Money, 8, couponMoneyValue ),
					SqlHelper.MakeInParam("@orderid",SqlDbType.VarChar, 50, orderNo )
				};
												
			return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sqlParams);
		}
		/// <summary>
		/// 购物时编辑订单
		/// </summary>
		/// <param name="oi">OrderInfo实体</param>
		/// <returns></returns>
		public int EditOrderWhenShopping( OrderInfo oi )
		{
			//pay mode 0为款到发货，1为货到付款
			if ( oi.PayModeId == 0 )
			{
				// IsPayByCard is derived from PayModeId instead of taken from the caller. Only 0
				// sets it to true, and any other mode sets false. The change is written back to
				// oi, so the caller sees the new value.
				oi.IsPayByCard = true;
			}
			else
			{
				oi.IsPayByCard = false;
			}

			builder=new StringBuilder();
			builder.Append("Update MisaZo_OrderInfo set [ConsigneeName]=@ConsigneeName,[Email]=@Email,");
			builder.Append("[Telephone]=@Telephone,[Address]=@Address,[ZipCode]=@ZipCode,[PayModeId]=@PayModeId,[IsPayByCard]=@IsPayByCard,");
			builder.Append("[ShipingModeId]=@ShipingModeId,[MemberRemarks]=@MemberRemarks,[TaiTou]=@TaiTou,[TotalCost]=@TotalCost,[PointsDonation]=@PointsDonation,[DeliveryFee]=@DeliveryFee,[GoodsFee]=@GoodsFee,[IsNeedBill]=@IsNeedBill where [OrderId]=@OrderId");
			
			SqlParameter[] sqlParams=
			{
				SqlHelper.MakeInParam("@ConsigneeName", SqlDbType.NVarChar, 50, oi.ConsigneeName),
				SqlHelper.MakeInParam("@Email", SqlDbType.VarChar, 50, oi.Email),
				SqlHelper.MakeInParam("@Telephone", SqlDbType.VarChar, 50, oi.Telephone),
				SqlHelper.MakeInParam("@Address", SqlDbType.VarChar, 200, oi.Address),
				SqlHelper.MakeInParam("@ZipCode", SqlDbType.VarChar, 10, oi.ZipCode),
				SqlHelper.MakeInParam("@PayModeId", SqlDbType.Int, 4, oi.PayModeId),
				SqlHelper.MakeInParam("@IsPayByCard", SqlDbType.Bit, 2, oi.IsPayByCard),
				SqlHelper.MakeInParam("@ShipingModeId", SqlDbType.Int, 4, oi.ShipingModeId),
				SqlHelper.MakeInParam("@MemberRemarks", SqlDbType.VarChar, 200, oi.MemberRemarks),
				SqlHelper.MakeInParam("@TaiTou", SqlDbType.VarChar, 200, oi.TaiTou),
				SqlHelper.MakeInParam("@TotalCost", SqlDbType.Money, 8, oi.TotalCost),
				SqlHelper.MakeInParam("@PointsDonation", SqlDbType.Int, 4, oi.PointsDonation),
				SqlHelper.MakeInParam("@DeliveryFee", SqlDbType.Decimal, 8, oi.DeliveryFee),
				SqlHelper.MakeInParam("@GoodsFee", SqlDbType.Money, 8, oi.GoodsFee),
				SqlHelper.MakeInParam("@IsNeedBill", SqlDbType.Bit, 2, oi.IsNeedBill),
				SqlHelper.MakeInParam("@OrderId",SqlDbType.VarChar, 100, oi.OrderId)
			};
			return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),sqlParams);
		}

		/// <summary>
		/// 当编辑订单只编辑地址的时候
		/// </summary>
		/// <param name="oi"></param>
		/// <returns></returns>
		public int EditOrderInfoWhenShoppingAddress(OrderInfo oi)
		{
			builder=new StringBuilder();
			builder.Append("update misazo_orderinfo set [Languages]=@Languages,[Address]=@Address,[CellPhone]=@CellPhone,[ConsigneeName]=@ConsigneeName,[Telephone]=@Telephone,[Email]=@Email,[Fax]=@Fax,[ZipCode]=@ZipCode,[MemberRemarks]=@MemberRemarks where [orderid]=@OrderId");

			SqlParameter[] sqlParams=
			{
				SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar, 20, oi.Languages),
				SqlHelper.MakeInParam("@Address",SqlDbType.NVarChar, 100, oi.Address),
				SqlHelper.MakeInParam("@CellPhone",SqlDbType.VarChar, 20, oi.CellPhone),
				SqlHelper.MakeInParam("@ConsigneeName",SqlDbType.VarChar, 50, oi.ConsigneeName),
				SqlHelper.MakeInParam("@Telephone",SqlDbType.NVarChar, 20, oi.Telephone),
				SqlHelper.MakeInParam("@Email",SqlDbType.VarChar, 50, oi.Email),
				SqlHelper.MakeInParam("@Fax",SqlDbType.VarChar, 20, oi.Fax),
				SqlHelper.MakeInParam("@ZipCode",SqlDbType.VarChar, 10, oi.ZipCode),
				SqlHelper.MakeInParam("@MemberRemarks",SqlDbType.NVarChar, 200, oi.MemberRemarks),
				SqlHelper.MakeInParam("@OrderId",SqlDbType.NVarChar, 100,oi.OrderId)

			};

			return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),sqlParams);
		}

		/// <summary>
		/// 编辑订单(只编辑订单是否被取消)
		/// </summary>
		/// <param name="AutoId">订单的AutoId</param>
		/// <param name="IsCanceled">是否被取消</param>
		/// <returns></returns>
		public int EditOrderInfo( int AutoId,bool IsCanceled )
		{
			builder = new StringBuilder();
			builder.Append( "update MisaZo_OrderInfo set [IsCanceled]=@IsCanceled where [AutoId]=@AutoId" );

			SqlParameter[] sqlParams =
				{
					SqlHelper.MakeInParam("@IsCanceled",SqlDbType.Bit, 2, IsCanceled ),
					SqlHelper.MakeInParam("@AutoId",SqlDbType.Int, 4,AutoId)
				};
												
			return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sqlParams);
		}
		/// <summary>
		/// 获取订单
		/// </summary>
		/// <param name="orderNo"></param>
		/// <returns></returns>
		public DataSet GetOrderInfo( string orderNo )
		{
			builder=new StringBuilder();
			builder.Append("select * from  MisaZo_OrderInfo  where orderid=@orderid");
			SqlParameter[] sqlParams=
			{
				SqlHelper.MakeInParam("@orderid",SqlDbType.VarChar,50,orderNo)
			};
			return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(),sqlParams);
		}
		/// <summary>
		/// 处理消费者在线支付记录
		/// </summary>
		/// <param name="m"></param>
		/// <param name="oi"></param>
		public int HandleMemberONlinePayRecord( Member m, OrderInfo oi )
		{
			decimal mBalance=GetMemberBalance(m);
			decimal orderTotalCost=GetOrderTotalCost(oi);
			int result=0;
			int result1=0;
			// An equal balance is enough. For example, a balance of 120 against a total of 120
			// proceeds, and a balance of 100 returns -1.
			if( mBalance>=orderTotalCost )
			{
				builder=new StringBuilder();
				// The order is marked paid first, with ReceiveSum set to the full total.
				builder.Append("Update MisaZo_OrderInfo set [ReceiveSum]=@receiveSum,[PaidFlag]=1 where [OrderId]=@orderId");
				SqlParameter[] sqlParams1=
				{
					SqlHelper.MakeInParam("@receiveSum",SqlDbType.Money, 8,orderTotalCost),
				 	SqlHelper.MakeInParam("@orderId",SqlDbType.NVarChar, 50,oi.OrderId)
				};
				result=SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),sqlParams1);
				if ( result > 0 )
				{
					// The negative amount makes this call deduct the order total from the member.
					result1=AddMemberBalanceAndConsume(m,-orderTotalCost);

					//当消费者余额修改失败的时候把订单里的receivesum和paidflag还原成0
					if ( result1 <= 0 )
					{
						builder=new StringBuilder();
						builder.Append("Update MisaZo_OrderInfo set [ReceiveSum]=@receiveSum,[PaidFlag]=0 where [OrderId]=@orderId");
						SqlParameter[] sqlParams2=
						{
							SqlHelper.MakeInParam("@receiveSum",SqlDbType.Money, 8,0),
							SqlHelper.MakeInParam("@orderId",SqlDbType.NVarChar, 50,oi.OrderId)
						};
						// This compensating update sets ReceiveSum to 0 rather than to the value
						// it held before, and its own row count is ignored.
						SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),sqlParams2);
						return 0;
					}
					return result1;
				}
				return 0;
			}
			return -1;
		}

		/// <summary>
		/// 获取订单是否被用户取消的值
		/// </summary>
		/// <param name="AutoId"></param>
		/// <returns></returns>
		public bool GetIsCanceledValue( int AutoId )
		{
			builder = new StringBuilder();
			builder.Append( "select [IsCanceled] from MisaZo_OrderInfo where [AutoId]=@AutoId" );

			SqlParameter[] sqlParams =
				{
					SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
				};
												
			return Util.ChangeStrToBool(SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), sqlParams).ToString());
		}
		/// <summary>
		/// 删除订单
		/// </summary>
		/// <param name="oi">OrderInfo实体</param>
		/// <returns></returns>
		public int DelOrderInfo( OrderInfo oi )
		{
			builder = new StringBuilder();
			builder.Append( "delete from MisaZo_OrderInfo where [AutoId]=@AutoId" );

			SqlParameter[] sqlParams =
				{
					SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,oi.AutoId)
				};
												
			return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sqlParams);
		}


		/// <summary>
		/// 获取一个订单
		/// </summary>
		/// <param name="AutoId">订单的AutoId</param>
		/// <returns>返回一个包含所有查询出的订单记录的结果集</returns>
		public DataSet GetOrderInfo( int AutoId )
		{
			builder = new StringBuilder();
			builder.Append( "select * from MisaZo_OrderInfo where [AutoId]=@AutoId" );

			SqlParameter[] sqlParams =
				{
					SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
				};
												
			return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), sqlParams);
		}

		/// <summary>
		/// 获取订单
		/// </summary>
		/// <param name="oi">OrderInfo实体</param>
		/// <returns>返回一个包含所有查询出的订单记录的结果集</returns>
		public DataSet GetOrderInfo( OrderInfo oi )
		{
			builder=new StringBuilder();
			builder.Append(SqlHelper.SqlBuilder("MisaZo_OrderInfo",oi.ColumnList,null,oi.PageSize,oi.PageIndex,"[AutoId]"));//默认为AutoId排序
			return SqlHelper.RunSqlGetDataSet(builder.ToString());
		}
		#endregion
	}
}
