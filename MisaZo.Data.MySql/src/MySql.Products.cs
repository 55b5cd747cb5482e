/*
 * Builds and runs the MySQL statements for products and their side views. Each public method puts
 * SQL text together, binds values with MySqlHelper.MakeInParam and hands both to a MySqlHelper run
 * method, which returns an affected-row count, a DataSet or a single cell. Each language has its
 * own table: LanguageSuffix appends a checked suffix to MisaZo_Product or MisaZo_SideView. Text
 * that cannot be bound as a parameter (id lists, sort names, column lists) goes through ToIdList,
 * IsSafeSortingName or ToColumnList before it is spliced in. Most methods reset the class-level
 * builder on entry, so one statement must be finished before another call on the same instance
 * starts.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using MySql.Data.MySqlClient;
using MisaZo.Common;
using MisaZo.Entity;
namespace MisaZo.Data
{
	public partial class MySql
	{
		#region Product

		/// <summary>
		/// 增加产品信息
		/// 
		/// 创建日期:2009年01月07日
		/// </summary>
		/// <param name="p">实体类，包含添加操作所需数据属性</param>
		public int AddProduct( Product p )
		{
			// The target table comes from p.Languages. A suffix with non-word characters throws
			// ArgumentException here, before any SQL runs. The column list and the ?-placeholder
			// list below are written in the same order, 38 entries each.
			builder = new StringBuilder();
			builder.Append("insert into MisaZo_Product"+LanguageSuffix(p.Languages)+"([ProCode],[ProName],[ParentId],[BrandId],[ProviderId],[StockNumber],[Unit],[CostPrice],[MarketPrice],");
			builder.Append("[SpecialPrice],[Discount],[PointsCost],[PointsDonation],[KeyWords],[SpecialBeginTime],[SpecialEndTime],[Description],[IsVirtual],[IsNew],[IsRecommended],");
			builder.Append("[IsHot],[IsSpecial],[IsRolling],[IsPublished],[BigPicPath],[SmallPicPath],[CostomAttribute],[SortingValue],[ClickNum],[SellNum],[BrowseRights],");
			builder.Append("[RelatingProducts],[AddingTime],[Remarks],[InDefaultPage],[Languages],[IsGift],[Weight])values(?ProCode,?ProName,?ParentId,?BrandId,?ProviderId,?StockNumber,?Unit,?CostPrice,?MarketPrice,");
			builder.Append("?SpecialPrice,?Discount,?PointsCost,?PointsDonation,?KeyWords,?SpecialBeginTime,?SpecialEndTime,?Description,?IsVirtual,?IsNew,?IsRecommended,");
			builder.Append("?IsHot,?IsSpecial,?IsRolling,?IsPublished,?BigPicPath,?SmallPicPath,?CostomAttribute,?SortingValue,?ClickNum,?SellNum,?BrowseRights,");
			builder.Append("?RelatingProducts,?AddingTime,?Remarks,?InDefaultPage,?Languages,?IsGift,?Weight)");
			// Every placeholder in the text needs a same-named entry here. AddingTime takes the
			// current time rather than a property of p, so callers cannot set it.
			MySqlParameter[] para={
			MySqlHelper.MakeInParam("?ProCode",MySqlDbType.VarChar,50,p.ProCode),
			MySqlHelper.MakeInParam("?ProName",MySqlDbType.VarChar,50,p.ProName),
			MySqlHelper.MakeInParam("?ParentId",MySqlDbType.Int32,4,p.ParentId),
			MySqlHelper.MakeInParam("?BrandId",MySqlDbType.Int32,4,p.BrandId),
			MySqlHelper.MakeInParam("?ProviderId",MySqlDbType.Int32,4,p.ProviderId),
			MySqlHelper.MakeInParam("?StockNumber",MySqlDbType.Decimal,9,p.StockNumber),
			MySqlHelper.MakeInParam("?Unit",MySqlDbType.VarChar,50,p.Unit),
			MySqlHelper.MakeInParam("?CostPrice",MySqlDbType.Decimal,8,p.CostPrice),
			MySqlHelper.MakeInParam("?MarketPrice",MySqlDbType.Decimal,8,p.MarketPrice),
			MySqlHelper.MakeInParam("?SpecialPrice",MySqlDbType.Decimal,8,p.SpecialPrice),
			MySqlHelper.MakeInParam("?Discount",MySqlDbType.Decimal,9,p.Discount),
			MySqlHelper.MakeInParam("?PointsCost",MySqlDbType.Int32,4,p.PointsCost),
			MySqlHelper.MakeInParam("?PointsDonation",MySqlDbType.Int32,4,p.PointsDonation),
			MySqlHelper.MakeInParam("?KeyWords",MySqlDbType.VarChar,100,p.KeyWords),
			MySqlHelper.MakeInParam("?SpecialBeginTime",MySqlDbType.Date,4,p.SpecialBeginTime),
			MySqlHelper.MakeInParam("?SpecialEndTime",MySqlDbType.Date,4,p.SpecialEndTime),
			MySqlHelper.MakeInParam("?Description",MySqlDbType.Text,16,p.Description),
			MySqlHelper.MakeInParam("?IsVirtual",MySqlDbType.Bit,2,p.IsVirtual),
			MySqlHelper.MakeInParam("?IsNew",MySqlDbType.Bit,2,p.IsNew),
			MySqlHelper.MakeInParam("?IsRecommended",MySqlDbType.Bit,2,p.IsRecommended),
			MySqlHelper.MakeInParam("?IsHot",MySqlDbType.Bit,2,p.IsHot),
			MySqlHelper.MakeInParam("?IsSpecial",MySqlDbType.Bit,2,p.IsSpecial),
			MySqlHelper.MakeInParam("?IsRolling",MySqlDbType.Bit,2,p.IsRolling),
			MySqlHelper.MakeInParam("?IsPublished",MySqlDbType.Bit,2,p.IsPublished),
			MySqlHelper.MakeInParam("?BigPicPath",MySqlDbType.VarChar,100,p.BigPicPath),
			MySqlHelper.MakeInParam("?SmallPicPath",MySqlDbType.VarChar,100,p.SmallPicPath),
			MySqlHelper.MakeInParam("?CostomAttribute",MySqlDbType.VarChar,500,p.CostomAttribute),
			MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,p.SortingValue),
			MySqlHelper.MakeInParam("?ClickNum",MySqlDbType.Int32,4,p.ClickNum),
			MySqlHelper.MakeInParam("?SellNum",MySqlDbType.Decimal,9,p.SellNum),
			MySqlHelper.MakeInParam("?BrowseRights",MySqlDbType.VarChar,100,p.BrowseRights),
			MySqlHelper.MakeInParam("?RelatingProducts",MySqlDbType.VarChar,50,p.RelatingProducts),
			MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,4,DateTime.Now),
			MySqlHelper.MakeInParam("?Remarks",MySqlDbType.VarChar,100,p.Remarks),
			MySqlHelper.MakeInParam("?InDefaultPage",MySqlDbType.Bit,2,p.InDefaultPage),
			MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,p.Languages),
			MySqlHelper.MakeInParam("?IsGift",MySqlDbType.Bit,2,p.IsGift),
			MySqlHelper.MakeInParam("?Weight",MySqlDbType.Decimal,8,p.Weight)
			};
			// Returns the count the helper reports, which is 1 when the row is inserted.
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum( builder.ToString(), para );
		}
		/// <summary>
		/// 编辑产品信息
		/// 
		/// 创建日期:2009年02月08日
		/// </summary>
		/// <param name="p">实体类，包含编辑操作所需数据属性</param>
		public int EditProduct( Product p )
		{
			// Overwrites every listed column of one row. AddingTime and Languages are not in the
			// set list, so they keep their stored values, and AlteringTime is stamped with the
			// current time.
			builder = new StringBuilder();
            builder.Append("update MisaZo_Product" + LanguageSuffix(p.Languages) + " set ");
			builder.Append("[ProCode] = ?ProCode,[ProName] = ?ProName,[ParentId] = ?ParentId,[BrandId] = ?BrandId,");
			builder.Append("[ProviderId] = ?ProviderId,[StockNumber] = ?StockNumber,[Unit] = ?Unit,[CostPrice] = ?CostPrice,");
			builder.Append("[MarketPrice] = ?MarketPrice,[SpecialPrice] = ?SpecialPrice,[Discount] = ?Discount,[PointsCost] = ?PointsCost,");
			builder.Append("[PointsDonation] = ?PointsDonation,[KeyWords] = ?KeyWords,[SpecialBeginTime] = ?SpecialBeginTime,");
			builder.Append("[SpecialEndTime] = ?SpecialEndTime,[Description] = ?Description,[IsVirtual] = ?IsVirtual,[IsNew] = ?IsNew,");
			builder.Append("[IsRecommended] = ?IsRecommended,[IsHot] = ?IsHot,[IsSpecial] = ?IsSpecial,[IsRolling] = ?IsRolling,");
			builder.Append("[IsPublished] = ?IsPublished,[BigPicPath] = ?BigPicPath,[SmallPicPath] = ?SmallPicPath,");
			builder.Append("[CostomAttribute] = ?CostomAttribute,[SortingValue] = ?SortingValue,[ClickNum] = ?ClickNum,[SellNum] = ?SellNum,");
            builder.Append("[BrowseRights] = ?BrowseRights,[RelatingProducts] = ?RelatingProducts,");
            // Only the row whose AutoId equals p.AutoId is changed. When no row has that id,
            // nothing is updated and the returned count is 0.
            builder.Append("[AlteringTime] = ?AlteringTime,[Remarks] = ?Remarks,[InDefaultPage] = ?InDefaultPage,[IsGift]=?IsGift,[Weight]=?Weight where [AutoId]=?AutoId");

			MySqlParameter[] para={
			MySqlHelper.MakeInParam("?ProCode",MySqlDbType.VarChar,50,p.ProCode),
			MySqlHelper.MakeInParam("?ProName",MySqlDbType.VarChar,50,p.ProName),
			MySqlHelper.MakeInParam("?ParentId",MySqlDbType.Int32,4,p.ParentId),
			MySqlHelper.MakeInParam("?BrandId",MySqlDbType.Int32,4,p.BrandId),
			MySqlHelper.MakeInParam("?ProviderId",MySqlDbType.Int32,4,p.ProviderId),
			MySqlHelper.MakeInParam("?StockNumber",MySqlDbType.Decimal,9,p.StockNumber),
			MySqlHelper.MakeInParam("?Unit",MySqlDbType.VarChar,50,p.Unit),
			MySqlHelper.MakeInParam("?CostPrice",MySqlDbType.Decimal,8,p.CostPrice),
			MySqlHelper.MakeInParam("?MarketPrice",MySqlDbType.Decimal,8,p.MarketPrice),
			MySqlHelper.MakeInParam("?SpecialPrice",MySqlDbType.Decimal,8,p.SpecialPrice),
			MySqlHelper.MakeInParam("?Discount",MySqlDbType.Decimal,9,p.Discount),
			MySqlHelper.MakeInParam("?PointsCost",MySqlDbType.Int32,4,p.PointsCost),
			MySqlHelper.MakeInParam("?PointsDonation",MySqlDbType.Int32,4,p.PointsDonation),
			MySqlHelper.MakeInParam("?KeyWords",MySqlDbType.VarChar,100,p.KeyWords),
			MySqlHelper.MakeInParam("?SpecialBeginTime",MySqlDbType.Date,4,p.SpecialBeginTime),
			MySqlHelper.MakeInParam("?SpecialEndTime",MySqlDbType.Date,4,p.SpecialEndTime),
			MySqlHelper.MakeInParam("?Description",MySqlDbType.Text,16,p.Description),
			MySqlHelper.MakeInParam("?IsVirtual",MySqlDbType.Bit,2,p.IsVirtual),
			MySqlHelper.MakeInParam("?IsNew",MySqlDbType.Bit,2,p.IsNew),
			MySqlHelper.MakeInParam("?IsRecommended",MySqlDbType.Bit,2,p.IsRecommended),
			MySqlHelper.MakeInParam("?IsHot",MySqlDbType.Bit,2,p.IsHot),
			MySqlHelper.MakeInParam("?IsSpecial",MySqlDbType.Bit,2,p.IsSpecial),
			MySqlHelper.MakeInParam("?IsRolling",MySqlDbType.Bit,2,p.IsRolling),
			MySqlHelper.MakeInParam("?IsPublished",MySqlDbType.Bit,2,p.IsPublished),
			MySqlHelper.MakeInParam("?BigPicPath",MySqlDbType.VarChar,100,p.BigPicPath),
			MySqlHelper.MakeInParam("?SmallPicPath",MySqlDbType.VarChar,100,p.SmallPicPath),
			MySqlHelper.MakeInParam("?CostomAttribute",MySqlDbType.VarChar,500,p.CostomAttribute),
			MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,p.SortingValue),
			MySqlHelper.MakeInParam("?ClickNum",MySqlDbType.Int32,4,p.ClickNum),
			MySqlHelper.MakeInParam("?SellNum",MySqlDbType.Decimal,9,p.SellNum),
			MySqlHelper.MakeInParam("?BrowseRights",MySqlDbType.VarChar,100,p.BrowseRights),
			MySqlHelper.MakeInParam("?RelatingProducts",MySqlDbType.VarChar,50,p.RelatingProducts),
			MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,4,DateTime.Now),
			MySqlHelper.MakeInParam("?Remarks",MySqlDbType.VarChar,100,p.Remarks),
			MySqlHelper.MakeInParam("?InDefaultPage",MySqlDbType.Bit,2,p.InDefaultPage),
			MySqlHelper.MakeInParam("?IsGift",MySqlDbType.Bit,2,p.IsGift),
			MySqlHelper.MakeInParam("?Weight",MySqlDbType.Decimal,8,p.Weight),
			MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,p.AutoId)
			};
			// The returned affected-row count lets callers tell a missing id (0) from a done
			// update.
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum( builder.ToString(), para );
		}
		/// <summary>
		/// 取得最佳点击产品
		/// 
		/// 创建日期:2009年02月15日
		/// </summary>
		/// <param name="rowNum">返回记录条数</param>
		public DataSet GetBestClickByCatList( int rowNum,string catIdList,Category c )
		{
			// The table suffix comes from the category's Languages, not from any product, so the
			// category must carry the language of the products wanted.
			builder = new StringBuilder();
			builder.Append("Select * from MisaZo_Product");
			builder.Append(LanguageSuffix(c.Languages));
			builder.Append(" where [ParentId] in ( ");
			// Only integer entries of catIdList reach the SQL text. For example, "3, x,7" becomes
			// "3,7", and the non-numeric item is dropped without error.
			builder.Append( ToIdList( catIdList ) );
			// Only published products, those whose flag holds 1, are returned, most clicked
			// first.
			builder.Append(" ) and [ispublished]=1 order by [clicknum] desc limit ");
			// rowNum is an int, so only digits (and a minus sign for negatives) are written after
			// limit.
			builder.Append( rowNum.ToString());
			return MySqlHelper.RunSqlGetDataSet(builder.ToString());
		}
        /// <summary>
        /// 根据订单查找关联的产品
        /// 
        /// 创建日期:2009年07月30日
        /// </summary>
        /// <param name="p">产品实体，AutoId为当前产品编号</param>
        public DataSet GetRelatingProducts(Product p)
        {
            // Finds products bought together with p. The innermost select takes the order ids that
            // contain p, the next takes every product id in those orders, and the outer query
            // leaves out p itself. Distinct keeps a product that shares several orders with p to a
            // single row. Only the product table gets a language suffix; MisaZo_OrderDetails is
            // shared.
            builder = new StringBuilder();
            builder.Append("select distinct [MarketPrice],[proname],[autoid],[SmallPicPath] from MisaZo_Product");
            builder.Append(LanguageSuffix(p.Languages));
            builder.Append(" where [AutoId]<>?AutoId and [AutoId] in ");
            builder.Append("(select [proid] from MisaZo_OrderDetails where [OrderAutoId] in (select [OrderAutoId] from MisaZo_OrderDetails where [proid]=?ProID))");
            
            
             // Both parameters carry p.AutoId: one excludes the product itself, and the other
             // finds the orders that contain it.
             MySqlParameter[] para={
			MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,p.AutoId),
			MySqlHelper.MakeInParam("?ProId",MySqlDbType.Int32,4,p.AutoId)
			};
			return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

		/// <summary>
		/// 删除产品信息
		/// 
		/// 创建日期:2009年01月07日
		/// </summary>
		/// <param name="p">实体类，包含删除操作条件属性</param>
		public int DelProduct(Product p)
		{
			// Removes the single row with p.AutoId from the language table chosen by p.Languages.
			// Side-view rows for that product are not touched here.
			builder = new StringBuilder();
			builder.Append("delete from MisaZo_Product");
			builder.Append(LanguageSuffix(p.Languages));
			builder.Append(" where [AutoId]=?AutoId");
			MySqlParameter[] para={
			MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,p.AutoId)
			};
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum( builder.ToString(), para );
		}
		/// <summary>
		/// 获取产品信息
		/// 
		/// 创建日期:2009年01月07日
		/// </summary>
		/// <param name="p">实体类，包含获取操作条件属性</param>
		public DataSet GetProduct(Product p)
		{
			// SqlBuilder receives the base table name, p's column list, the extra IsGift
			// condition, the page size and index, and SortingValue as the sort column. IsGift is
			// bound to false, so gift products are left out.
			builder = new StringBuilder();
			builder.Append(MySqlHelper.SqlBuilder("MisaZo_Product", p.ColumnList, " and [IsGift]=?IsGift", p.PageSize, p.PageIndex, "[SortingValue]"));
			MySqlParameter[] para={
			MySqlHelper.MakeInParam("?IsGift",MySqlDbType.Bit,2,false)
			};
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
		}
        /// <summary>
        /// 获取有自定义属性的产品
        /// 
        /// 创建日期:2009年01月07日
        /// </summary>
        public DataSet GetAttributedProduct()
        {
            // Only the base table is read. char_length of a null attribute is null, so rows with a
            // null or empty CostomAttribute are both excluded.
            return MySqlHelper.RunSqlGetDataSet("select ProName,CostomAttribute from MisaZo_Product where char_length(costomattribute)>0");
        }
        /// <summary>
        /// 通过语言获取产品
        /// 
        /// 创建日期:2009年05月01日
        /// </summary>
        /// <param name="Languages">语言</param>
        public DataSet GetProduct(string Languages)
        {
            // Returns every row of the chosen language table, the highest AutoId first.
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_Product" + LanguageSuffix( Languages ) );
            builder.Append(" order by [AutoId] desc");
            return MySqlHelper.RunSqlGetDataSet(builder.ToString());
        }
		/// <summary>
		/// 获取产品名称
		/// 
		/// 创建日期:2009年01月07日
		/// </summary>
		/// <param name="autoId">产品编号</param>
        public string GetProductName(int autoId)
        {
            // Reads from the base table only, whatever language the product belongs to.
            builder = new StringBuilder();
            builder.Append("select proname from MisaZo_Product where autoid=@autoid" );

            MySqlParameter[] para = {
			MySqlHelper.MakeInParam("@autoid",MySqlDbType.Int32,4,autoId)
			};
            object o = MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para);
            // A null result from the helper becomes an empty string, so callers receive a string
            // rather than null.
            return o == null ? string.Empty : o.ToString();
        }
		/// <summary>
		/// 获取所有语言的产品信息
		/// 
		/// 创建日期:2009年01月07日
		/// </summary>
		public DataSet GetProduct()
		{
			// This builder is a local variable, so the class-level builder is left as it was. The
			// language rows from GetAllLanguage are disposed by the using block once the query is
			// built.
			StringBuilder builder=new StringBuilder();
			DataSet result=new DataSet();
			DataSet lanDataSet=GetAllLanguage();
            using( lanDataSet )
            {
                // With no language table or no language rows, only the base table is queried.
                if( lanDataSet.Tables.Count > 0 && lanDataSet.Tables[ 0 ].Rows.Count > 0 )
                {
                    // Each language adds its table followed by "union", and the base table closes
                    // the chain; with "En" and "Jp" the text is "select * from MisaZo_ProductEn
                    // union select * from MisaZo_ProductJp union select * from MisaZo_Product".
                    for( int i = 0 ; i < lanDataSet.Tables[ 0 ].Rows.Count ; i++ )
                    {
                        builder.Append( " select * from MisaZo_Product" );
                        // The LanguageName value is trimmed and appended directly to the table
                        // name. It does not pass through LanguageSuffix, so it gets no character
                        // check and no exception.
                        builder.Append( lanDataSet.Tables[ 0 ].Rows[ i ][ "LanguageName" ].ToString().Trim() );
                        builder.Append( " " );
                        // Plain union (not union all) removes rows that are identical across the
                        // language tables, so the tables need the same column layout.
                        builder.Append( "union" );
                    }
                    builder.Append( " select * from MisaZo_Product" );
                    result = MySqlHelper.RunSqlGetDataSet( builder.ToString() );
                }
                else
                {
                    builder.Append( " select * from MisaZo_Product" );
                    result = MySqlHelper.RunSqlGetDataSet( builder.ToString() );
                }
            }
            return result;
		}
        /// <summary>
        /// 获取排序值最小的ID,此处用于订单状态的排序值
        /// 
        /// 创建日期：2009-09-24
        /// </summary>
        public int GetMinSortingValueAutoId()
        {
            // Reads MisaZo_OrderStatus, not the product table. If several statuses share the
            // lowest SortingValue, the result is the first cell the helper returns.
            object o = MySqlHelper.RunSqlGetFirstCellValue("select [autoid] from MisaZo_OrderStatus where [sortingvalue]=(select min(sortingvalue) from MisaZo_OrderStatus)");
            // No row yields 0. Otherwise the cell text is converted with Util.ChangeStrToInt.
            return o == null ? 0 : Util.ChangeStrToInt(o.ToString());
        }
		/// <summary>
		/// 搜索产品信息
		/// 
		/// 创建日期：2009年5月1日
		/// </summary>
		public DataSet SearchProduct( Product p )
		{
			// Two builders are used: sql holds the select head and builder collects the conditions
			// and the order by. "where 1=1" lets every condition start with " and", whichever of
			// them are present. ToColumnList throws before any query runs if the column list fails
			// its check.
			builder=new StringBuilder();
			sql=new StringBuilder();
			string languages = LanguageSuffix( p.Languages );
			sql.Append("select "+ToColumnList(p.ColumnList)+" from MisaZo_Product"+languages+" where 1=1");
			// A parameter is added only together with its condition, so the placeholders in the
			// text and the entries in the list always match.
			ArrayList parmlist = new ArrayList();
            
			// For the integer filters, 0 means no filter.
			if(!p.AutoId.Equals(0))
			{
                builder.Append( " and [AutoId]=?AutoId" );
				parmlist.Add(MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,p.AutoId));
			}
			if(!p.ParentId.Equals(0))
			{
                // ParentId is matched as text with wildcards. For example, ParentId 3 matches 3,
                // 13 and 30. BrandId below behaves the same way.
                builder.Append( " and [ParentId] like concat('%',?ParentId,'%')" );
				parmlist.Add(MySqlHelper.MakeInParam("?ParentId",MySqlDbType.Int32,4,p.ParentId));
			}
			// Only an empty string skips the ProCode filter.
			if(p.ProCode!="")
			{
                builder.Append( " and [ProCode] like concat('%',?ProCode,'%')" );
				parmlist.Add(MySqlHelper.MakeInParam("?ProCode",MySqlDbType.VarChar,50,p.ProCode));
			}
			if(!p.BrandId.Equals(0))
			{
                builder.Append( " and [BrandId] like concat('%',?BrandId,'%')" );
				parmlist.Add(MySqlHelper.MakeInParam("?BrandId",MySqlDbType.Int32,4,p.BrandId));
			}
			// Only null skips this filter. An empty string gives like '%%', which matches every
			// non-null name. Description below works the same way.
			if(p.ProName!=null)
			{
                builder.Append( " and [ProName] like concat('%',?ProName,'%')" );
				parmlist.Add(MySqlHelper.MakeInParam("?ProName",MySqlDbType.VarChar,50,p.ProName));
			}
			if(p.Description!=null)
			{
                builder.Append( " and [Description] like concat('%',?Description,'%')" );
				parmlist.Add(MySqlHelper.MakeInParam("?Description",MySqlDbType.VarChar,50,p.Description));
			}
			// Each flag filter has three states: null means no filter, and true or false keeps
			// only rows with that value.
			if(p.IsPublished!=null)
			{
                builder.Append( " and [IsPublished]=?IsPublished" );
				parmlist.Add(MySqlHelper.MakeInParam("?IsPublished",MySqlDbType.Bit,2,p.IsPublished));
			}
			if(p.IsHot!=null)
			{
                builder.Append( " and [IsHot]=?IsHot" );
				parmlist.Add(MySqlHelper.MakeInParam("?IsHot",MySqlDbType.Bit,2,p.IsHot));
			}
			if(p.IsRecommended!=null)
			{
                builder.Append( " and [IsRecommended]=?IsRecommended" );
				parmlist.Add(MySqlHelper.MakeInParam("?IsRecommended",MySqlDbType.Bit,2,p.IsRecommended));
			}
			if(p.IsSpecial!=null)
			{
                builder.Append( " and [IsSpecial]=?IsSpecial" );
				parmlist.Add(MySqlHelper.MakeInParam("?IsSpecial",MySqlDbType.Bit,2,p.IsSpecial));
			}
			if(p.IsNew!=null)
			{
                builder.Append( " and [IsNew]=?IsNew" );
				parmlist.Add(MySqlHelper.MakeInParam("?IsNew",MySqlDbType.Bit,2,p.IsNew));
			}
			// DateTime.MinValue means no filter. Any other value must equal the stored AddingTime.
			if(!p.AddingTime.Equals(DateTime.MinValue))
			{
                builder.Append( " and [AddingTime]=?AddingTime" );
				parmlist.Add(MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,8,p.AddingTime));
			}
            // A sort name that fails the character check is skipped without error, and the rows
            // come back in the database's own order. IsAsc true sorts ascending; false or null, descending.
            if( !string.IsNullOrEmpty( p.SortingName ) && IsSafeSortingName( p.SortingName ) )
            {
                // SortingName is spliced in as text, so it only gets here after passing
                // IsSafeSortingName.
                builder.Append( " order by " + p.SortingName + ( p.IsAsc == true ? " asc" : " desc" ) );
            }
			
			// The order is conditions, then order by, then limit, because MySQL requires limit to
			// come last.
			sql.Append(builder.ToString());
            // Paging skips the first PageSize*(PageIndex-1) rows; with PageSize 10 and PageIndex 3
            // that is rows 21 to 30. PageIndex 1 or below adds no paging clause.
            if (p.PageIndex > 1)
            {
                sql.Append(" limit " + (p.PageSize * ( p.PageIndex - 1 )) + "," + p.PageSize);
            }
			// Turns the list into the typed array the helper takes. With no filters set, the array
			// is empty.
			MySqlParameter[] para=(MySqlParameter[])parmlist.ToArray(typeof(MySqlParameter));
            return MySqlHelper.RunParamedSqlGetDataSet(sql.ToString(), para);  
		}
        /// <summary>
        /// 获取赠品产品
        /// 
        /// 创建日期:2009年02月08日
        /// </summary>
        /// <param name="language">语言</param>
        public DataSet GetGiftedProduct(string language)
        {
            // Uses a local builder. Rows whose IsGift is null or 0 are excluded, so only gift
            // products come back.
            StringBuilder builder = new StringBuilder();
            builder.Append(" select * from MisaZo_Product");
            builder.Append(LanguageSuffix(language));
            builder.Append(" ");
            builder.Append("where [IsGift]<>0 and [IsGift] is not null");
            return MySqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        /// <summary>
        /// 将逗号分隔的编号列表整理为只含整数的列表
        /// </summary>
        private static string ToIdList( string idList )
        {
            // Each comma-separated item is trimmed and parsed, and the int is written back, so the
            // output holds only digits, minus signs and commas. For example, " 5,,a,-2" becomes
            // "5,-2". Null or empty input gives an empty string.
            StringBuilder ids = new StringBuilder();
            if( !string.IsNullOrEmpty( idList ) )
            {
                foreach( string item in idList.Split( ',' ) )
                {
                    int id;
                    if( int.TryParse( item.Trim(), out id ) )
                    {
                        if( ids.Length > 0 )
                        {
                            ids.Append( "," );
                        }
                        ids.Append( id );
                    }
                }
            }
            return ids.ToString();
        }
        /// <summary>
        /// 检查排序字段是否只含列名字符
        /// </summary>
        private static bool IsSafeSortingName( string sortingName )
        {
            // Allows only word characters, square brackets, dots, commas and whitespace in the
            // whole string. "[ClickNum]" and "ProName, AutoId" pass; "ClickNum()" fails because of
            // the parentheses.
            return Regex.IsMatch( sortingName, @"^[\w\[\]\.,\s]+$" );
        }
        /// <summary>
        /// 检查语言后缀是否只含表名字符
        /// </summary>
        private static string LanguageSuffix( string languages )
        {
            // A null or empty value selects the base table with no suffix; otherwise the trimmed
            // text is appended to the table name, e.g. "En" gives MisaZo_ProductEn.
            if( string.IsNullOrEmpty( languages ) )
            {
                return string.Empty;
            }
            // An all-whitespace value trims to empty, passes the length test and selects the base
            // table.
            string suffix = languages.Trim();
            // Any non-word character left after trimming, such as "-" in "zh-CN", throws
            // ArgumentException, and the calling method builds no SQL.
            if( suffix.Length > 0 && !Regex.IsMatch( suffix, @"^\w+$" ) )
            {
                throw new ArgumentException( "languages" );
            }
            return suffix;
        }
        /// <summary>
        /// 检查查询字段列表是否只含列名字符
        /// </summary>
        private static string ToColumnList( string columnList )
        {
            // Null always throws. The exact text "count(*)" is allowed as a special case; anything
            // else may hold only word characters, brackets, dots, commas, whitespace and
            // asterisks. So "*" and "[AutoId],[ProName]" pass, while "count( * )" fails because of
            // its parentheses.
            if( columnList == null || ( columnList != "count(*)" && !Regex.IsMatch( columnList, @"^[\w\[\]\.,\s\*]+$" ) ) )
            {
                throw new ArgumentException( "columnList" );
            }
            return columnList;
        }
		#endregion
		#region SideView

		/// <summary>
		/// 增加侧视图表信息
		/// 
		/// 创建时间:2009年08月01日
		/// </summary>
		/// <param name="sv">实体类，包含添加操作所需数据属性</param>
		/// <returns>受影响的行数</returns>
		public int AddSideView(SideView sv)
		{
			// Inserts into the side-view table for sv.Languages. AddingTime is stamped with the
			// current time.
			builder=new StringBuilder();
			builder.Append("insert into MisaZo_SideView"+LanguageSuffix(sv.Languages)+"");
			builder.Append(" ([ProId],[LargeViewPath],[SmallViewPath],[AddingTime],[SortingValue])values(?ProId,?LargeViewPath,?SmallViewPath,?AddingTime,?SortingValue)");
			MySqlParameter[] para={
			MySqlHelper.MakeInParam("?ProId",MySqlDbType.Int32,4,sv.ProId),
			MySqlHelper.MakeInParam("?LargeViewPath",MySqlDbType.VarChar,100,sv.LargeViewPath),
			MySqlHelper.MakeInParam("?SmallViewPath",MySqlDbType.VarChar,100,sv.SmallViewPath),
			MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,4,DateTime.Now),
			MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,sv.SortingValue)
			};
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum( builder.ToString(), para );
		}
		/// <summary>
		/// 编辑侧视图表信息
		/// 
		/// 创建时间:2009年08月01日
		/// </summary>
		/// <param name="sv">实体类，包含编辑操作所需数据属性</param>
		/// <returns>受影响的行数</returns>
		public int EditSideView(SideView sv)
		{
			// Overwrites ProId, both view paths and SortingValue of the row with sv.AutoId, and
			// stamps AlteringTime with the current time. No matching row returns 0.
			builder=new StringBuilder();
			builder.Append("update MisaZo_SideView"+LanguageSuffix(sv.Languages)+"");
			builder.Append(" set [ProId]=?ProId,[LargeViewPath]=?LargeViewPath,[SmallViewPath]=?SmallViewPath,[AlteringTime]=?AlteringTime,[SortingValue]=?SortingValue where [AutoId]=?AutoId");
			MySqlParameter[] para={
			MySqlHelper.MakeInParam("?ProId",MySqlDbType.Int32,4,sv.ProId),
			MySqlHelper.MakeInParam("?LargeViewPath",MySqlDbType.VarChar,100,sv.LargeViewPath),
			MySqlHelper.MakeInParam("?SmallViewPath",MySqlDbType.VarChar,100,sv.SmallViewPath),
			MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,4,DateTime.Now),
			MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,sv.SortingValue),
			MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,sv.AutoId)
			};
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum( builder.ToString(), para );
		}
		#endregion
	}
}
