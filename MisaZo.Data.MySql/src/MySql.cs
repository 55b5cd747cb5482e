/*
 * Reads and writes the MisaZo_ tables of a MySQL database behind IDataProvider: random categories
 * and products, internal mail, message themes, shortage requests, third-party pay modes, order
 * point awards and member favourites. Each method puts one SQL text into the shared builder field,
 * binds values with MySqlHelper.MakeInParam and passes both to a static MySqlHelper runner. That
 * runner returns a DataSet, an affected-row count or a single cell. Inserts and updates stamp
 * AddingTime or AlteringTime from DateTime.Now instead of taking it from the entity. Only two
 * methods run more than one statement: the point award, which flags the order after crediting the
 * member, and the favourite insert, which first counts existing rows.
 */
using System;
using System.Data;
using MisaZo.Common;
using System.Text;
using MisaZo.Entity;
using System.Web.UI;
using MySql.Data.MySqlClient;

namespace MisaZo.Data
{
	public partial class MySql : IDataProvider
	{
		/// <summary>
		/// Holds the SQL text of the current call; most methods replace it with a new StringBuilder
		/// before appending, so no text from an earlier call is carried into the next statement.
		/// </summary>
		private StringBuilder builder = new StringBuilder();
		private StringBuilder sql = new StringBuilder();
		private MySqlHelper helper = new MySqlHelper();
		private string catidString = string.Empty;

		public MySql()
		{
		}

		#region 随机栏目
		/// <summary>
		/// Returns three rows picked at random from all categories, in a different order on each
		/// call; fewer rows come back if the table holds fewer than three.
		/// </summary>
		public DataSet GetRandCategory()
		{
			StringBuilder stb = new StringBuilder();
			stb.Append("select * from MisaZo_Category order by rand() limit 3");
			return MySqlHelper.RunSqlGetDataSet(stb.ToString());
		}
		/// <summary>
		/// Picks one random product whose ParentId equals CateId; the DataSet's table is empty when
		/// the category has no products.
		/// </summary>
		public DataSet GetRandProduct(int CateId)
		{
			StringBuilder stb = new StringBuilder();
			stb.Append("select * from MisaZo_Product where ParentId=@ParentId order by  rand() limit 1");
			MySqlParameter[] para ={ MySqlHelper.MakeInParam("@ParentId", MySqlDbType.Int32, 4, CateId) };
			return MySqlHelper.RunParamedSqlGetDataSet(stb.ToString(), para);
		}
		#endregion

		#region 发送内部邮件管理
		/// <summary>
		/// Records one internal mail with AddingTime taken from the server clock, so any time set
		/// on sm is ignored. Returns the affected row count, 1 on success.
		/// </summary>
		public int AddSendMail(SendMail sm)
		{
			this.builder = new StringBuilder();
			this.builder.Append("INSERT INTO [MisaZo_SendMail] ( [Sender] ,[Receiver] ,[Title] ,[Content],[AddingTime],[Languages])");
			this.builder.Append(" VALUES (?Sender,?Receiver,?Title,?Content,?AddingTime,?Languages)");
			MySqlParameter[] para ={						
							MySqlHelper.MakeInParam("?Sender",MySqlDbType.VarChar,100,sm.Sender),
							MySqlHelper.MakeInParam("?Receiver",MySqlDbType.VarChar,100,sm.Receiver),
							MySqlHelper.MakeInParam("?Title",MySqlDbType.VarChar,100,sm.Title),
							MySqlHelper.MakeInParam("?Content",MySqlDbType.Text,16,sm.Content),
							MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,8,DateTime.Now),
							MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,sm.Languages)
							};
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), para);
		}
		/// <summary>
		/// Lists every sent mail in all languages with no paging.
		/// </summary>
		public DataSet GetSendMail()
		{
			this.builder = new StringBuilder();
			this.builder.Append("Select * from MisaZo_SendMail");
			return MySqlHelper.RunSqlGetDataSet(this.builder.ToString());
		}
		/// <summary>
		/// Same as the parameterless overload but limited to rows whose Languages column equals the
		/// argument exactly.
		/// </summary>
		public DataSet GetSendMail(string languages)
		{
			this.builder = new StringBuilder();
			this.builder.Append("Select * from MisaZo_SendMail where [Languages]=?Languages");
			MySqlParameter[] para ={ MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, languages) };
			return MySqlHelper.RunParamedSqlGetDataSet(this.builder.ToString(), para);
		}
		/// <summary>
		/// Paged mail listing with no filter, sorted on the fixed column [AutoId]; the columns,
		/// page size and page index come from sm.
		/// </summary>
		public DataSet GetSendMail(SendMail sm)
		{
			return MySqlHelper.RunSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_SendMail", sm.ColumnList, null, sm.PageSize, sm.PageIndex, "[AutoId]"));
		}
		/// <summary>
		/// Deletes by AutoId only, so sm's other properties are not checked; returns 0 when no row
		/// has that id.
		/// </summary>
		public int DelSendMail(SendMail sm)
		{
			this.builder = new StringBuilder();
			this.builder.Append("Delete from MisaZo_SendMail where [AutoId]=?AutoId");
			MySqlParameter[] para ={ MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, sm.AutoId) };
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), para);
		}
		#endregion
		
		#region 留言主题管理

		/// <summary>
		/// Adds a message theme stamped with the current time; IsOpen is sent as a bit.
		/// </summary>
		public int AddMessagesType(MessageType mt)
		{
			this.builder = new StringBuilder();
			this.builder.Append("insert into MisaZo_MessageType([ThemeName],[AddingTime],[IsOpen],[Languages]) values(?ThemeName,?AddingTime,?IsOpen,?Languages)");
			MySqlParameter[] para ={ 
								   MySqlHelper.MakeInParam("?ThemeName",MySqlDbType.VarChar,50,mt.ThemeName),
								   MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,8,DateTime.Now),
								   MySqlHelper.MakeInParam("?IsOpen",MySqlDbType.Bit,2,mt.IsOpen),
								   MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,mt.Languages)
								   };
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), para);
		}
		/// <summary>
		/// The row must match both AutoId and Languages, so a theme id paired with the wrong
		/// language updates nothing and returns 0. Languages itself is never changed here, unlike
		/// EditThirdPartPayMode, which rewrites it.
		/// </summary>
		public int EditMessagesType(MessageType mt)
		{
			this.builder = new StringBuilder();
			this.builder.Append("update MisaZo_MessageType set [ThemeName]=?ThemeName,[AlteringTime]=?AlteringTime,[IsOpen]=?IsOpen where [AutoId]=?AutoId and [Languages]=?Languages");
			MySqlParameter[] para ={ 
								   MySqlHelper.MakeInParam("?ThemeName",MySqlDbType.VarChar,50,mt.ThemeName),
								   MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,8,DateTime.Now),					
								   MySqlHelper.MakeInParam("?IsOpen",MySqlDbType.Bit,2,mt.IsOpen),
								   MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,mt.AutoId),
								   MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,mt.Languages)
								   };
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), para);
		}
		/// <summary>
		/// Themes of one language, with no paging.
		/// </summary>
		public DataSet GetMessagesType(string Languages)
		{
			this.builder = new StringBuilder();
			this.builder.Append("select * from MisaZo_MessageType where [Languages]=?Languages");
			MySqlParameter[] para ={ MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, Languages) };

			return MySqlHelper.RunParamedSqlGetDataSet(this.builder.ToString(), para);
		}
		/// <summary>
		/// Looks up one theme by id; the DataSet holds an empty table when the id is unknown.
		/// </summary>
		public DataSet GetMessagesType(int AutoId)
		{
			this.builder = new StringBuilder();
			this.builder.Append("select * from MisaZo_MessageType where [AutoId]=?AutoId");
			MySqlParameter[] para ={ MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId) };
			return MySqlHelper.RunParamedSqlGetDataSet(this.builder.ToString(), para);
		}
		/// <summary>
		/// Removes a theme by AutoId alone, whatever its language.
		/// </summary>
		public int DelMessagesType(MessageType mt)
		{
			this.builder = new StringBuilder();
			this.builder.Append("delete from MisaZo_MessageType where [AutoId]=?AutoId");
			MySqlParameter[] para ={ MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, mt.AutoId) };
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), para);
		}
		#endregion

		#region 缺货登记管理

		/// <summary>
		/// Stores one out-of-stock request for a named product, with the wanted quantity as a
		/// decimal and the requesting member's id as text.
		/// </summary>
		public int AddItemShortage(ItemShortage IS)
		{
			this.builder = new StringBuilder();
			this.builder.Append("INSERT INTO MisaZo_ItemShortage ( ");
			this.builder.Append("[ProInNeedName] ,[ProPic] ,[NeedNum] ,[AddingTime] ,[Remarks],[MemberId],[Languages] )");
			this.builder.Append(" VALUES (?ProInNeedName,?ProPic,?NeedNum,?AddingTime,?Remarks,?MemberId,?Languages)");
			MySqlParameter[] para ={
							MySqlHelper.MakeInParam("?ProInNeedName",MySqlDbType.VarChar,50,IS.ProInNeedName),
							MySqlHelper.MakeInParam("?ProPic",MySqlDbType.VarChar,100,IS.ProPic),
							MySqlHelper.MakeInParam("?NeedNum",MySqlDbType.Decimal,9,IS.NeedNum),
							MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,8,DateTime.Now),
							MySqlHelper.MakeInParam("?Remarks",MySqlDbType.VarChar,200,IS.Remarks),
							MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,IS.MemberId),
							MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,IS.Languages)
							};
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), para);
		}

		/// <summary>
		/// Deletes a shortage request by AutoId only.
		/// </summary>
		public int DelItemShortage(ItemShortage IS)
		{
			this.builder = new StringBuilder();
			this.builder.Append("Delete from MisaZo_ItemShortage where [AutoId]=?AutoId");
			MySqlParameter[] para ={ MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, IS.AutoId) };
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), para);
		}
		/// <summary>
		/// Paged shortage listing like GetSendMail(SendMail), but sorted on the column the caller
		/// gives in IS.SortingName.
		/// </summary>
		public DataSet GetItemShortage(ItemShortage IS)
		{
			return MySqlHelper.RunSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_ItemShortage", IS.ColumnList, null, IS.PageSize, IS.PageIndex, IS.SortingName));
		}
		/// <summary>
		/// All shortage requests for one language, unpaged.
		/// </summary>
		public DataSet GetItemShortage(string language)
		{
			this.builder = new StringBuilder();
			this.builder.Append("Select * from MisaZo_ItemShortage Where [Languages]=?Languages");
			MySqlParameter[] para ={ MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, language) };
			return MySqlHelper.RunParamedSqlGetDataSet(this.builder.ToString(), para);
		}
		#endregion

		#region 第三方支付管理
		/// <summary>
		/// Inserts a pay mode with its display name, the relating info text shown for it, two logo
		/// paths, remarks, language and open flag.
		/// </summary>
		public int AddThirdPartPayMode(ThirdPartPayMode tppm)
		{
			this.builder = new StringBuilder();
			this.builder.Append("INSERT INTO MisaZo_ThirdPartPayMode ");
			this.builder.Append("([PayModeName] ,[RelatingInfo] ,");
			this.builder.Append("[LogoPath] ,[SmallLogoPath],[AddingTime],");
			this.builder.Append("[BackRemarks] ,[Languages] ,[IsOpen] ) ");
			this.builder.Append("VALUES(?PayModeName,?RelatingInfo,?LogoPath,?SmallLogoPath,?AddingTime,?BackRemarks,?Languages,?IsOpen)");
			MySqlParameter[] para ={
								   MySqlHelper.MakeInParam("?PayModeName",MySqlDbType.VarChar,50,tppm.PayModeName),
								   MySqlHelper.MakeInParam("?RelatingInfo",MySqlDbType.Text,500,tppm.RelatingInfo),
								   MySqlHelper.MakeInParam("?LogoPath",MySqlDbType.VarChar,100,tppm.LogoPath),
								   MySqlHelper.MakeInParam("?SmallLogoPath",MySqlDbType.VarChar,100,tppm.SmallLogoPath),
								   MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,8,DateTime.Now),
								   MySqlHelper.MakeInParam("?BackRemarks",MySqlDbType.VarChar,200,tppm.BackRemarks),
								   MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,tppm.Languages),
								   MySqlHelper.MakeInParam("?IsOpen",MySqlDbType.Bit,2,tppm.IsOpen)
								   };
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), para);
		}

        /// <summary>
        /// Finds the relating info by pay mode name. A null result from the helper becomes an empty
        /// string; a DBNull cell also gives an empty string through ToString.
        /// </summary>
        public string GetThirdPayModeDetails(string modeName)
        {
            builder = new StringBuilder();
            builder.Append("Select [RelatingInfo] from MisaZo_ThirdPartPayMode where [PayModeName]=?modeName");
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?modeName", MySqlDbType.VarChar, 50, modeName) };
            object obj = MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para);
            return obj == null ? "" : obj.ToString();
        }

		/// <summary>
		/// Overwrites every editable column of the pay mode with AutoId matching, including
		/// Languages, and stamps AlteringTime with the current time.
		/// </summary>
		public int EditThirdPartPayMode(ThirdPartPayMode tppm)
		{
			this.builder = new StringBuilder();
			this.builder.Append("UPDATE MisaZo_ThirdPartPayMode set ");
			this.builder.Append("[PayModeName] = ?PayModeName,[RelatingInfo] = ?RelatingInfo,");
			this.builder.Append("[LogoPath] = ?LogoPath,[SmallLogoPath]=?SmallLogoPath,[AlteringTime] = ?AlteringTime,");
			this.builder.Append("[BackRemarks] = ?BackRemarks,[Languages] = ?Languages,");
			this.builder.Append("[IsOpen] = ?IsOpen WHERE [AutoId]=?AutoId");
			MySqlParameter[] para ={
								   MySqlHelper.MakeInParam("?PayModeName",MySqlDbType.VarChar,50,tppm.PayModeName),
								   MySqlHelper.MakeInParam("?RelatingInfo",MySqlDbType.Text,500,tppm.RelatingInfo),
								   MySqlHelper.MakeInParam("?LogoPath",MySqlDbType.VarChar,100,tppm.LogoPath),
								   MySqlHelper.MakeInParam("?SmallLogoPath",MySqlDbType.VarChar,100,tppm.SmallLogoPath),
								   MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,8,DateTime.Now),
								   MySqlHelper.MakeInParam("?BackRemarks",MySqlDbType.VarChar,200,tppm.BackRemarks),
								   MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,tppm.Languages),
								   MySqlHelper.MakeInParam("?IsOpen",MySqlDbType.Bit,2,tppm.IsOpen),
								   MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,tppm.AutoId)
								   };
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), para);

		}
		/// <summary>
		/// Deletes a pay mode by AutoId; orders that reference it are not touched here, see
		/// CheckTPPMExistsInOrderInfo.
		/// </summary>
		public int DelThirdPartPayMode(ThirdPartPayMode tppm)
		{
			this.builder = new StringBuilder();
			this.builder.Append("Delete From MisaZo_ThirdPartPayMode where [AutoId]=?AutoId");
			MySqlParameter[] para ={ 
								   MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,tppm.AutoId)						   
							   };
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), para);
		}
		/// <summary>
		/// Lists all pay modes of all languages.
		/// </summary>
		public DataSet GetThirdPartPayMode()
		{
			this.builder = new StringBuilder();
			this.builder.Append("Select * from MisaZo_ThirdPartPayMode");
			return MySqlHelper.RunSqlGetDataSet(this.builder.ToString());
		}
		/// <summary>
		/// Returns the name of one pay mode, or string.Empty when the helper returns null for the
		/// id.
		/// </summary>
		public string GetThirdPartPayModeNameByAutoId(ThirdPartPayMode tppm)
		{
			object value = null;
			this.builder = new StringBuilder();
			this.builder.Append("select [PayModeName] from MisaZo_ThirdPartPayMode where [AutoId]=?AutoId");
			MySqlParameter[] para ={ 
									MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,tppm.AutoId) 			
								};
			value = MySqlHelper.RunParamedSqlGetFirstCellValue(this.builder.ToString(), para);
			return value == null ? string.Empty : value.ToString();

		}
		/// <summary>
		/// Counts orders not paid by card whose PayModeId equals this mode's AutoId; a non-zero
		/// result means orders still refer to it. A null cell gives 0.
		/// </summary>
		public int CheckTPPMExistsInOrderInfo(ThirdPartPayMode tppm)
		{
			this.builder = new StringBuilder();
			this.builder.Append("Select count([autoid]) from MisaZo_OrderInfo where [IsPayByCard]=0 and [PayModeId]=?paymodeid");
			MySqlParameter[] para ={ MySqlHelper.MakeInParam("?paymodeid", MySqlDbType.Int32, 4, tppm.AutoId) };
			object obj = MySqlHelper.RunParamedSqlGetFirstCellValue(this.builder.ToString(), para);
			return obj == null ? 0 : Convert.ToInt32(obj);
		}
		/// <summary>
		/// Matches on the order's text orderid column, not on its numeric AutoId.
		/// </summary>
		public DataSet GetOrderInfoByOrderId(string orderId)
		{
			this.builder = new StringBuilder();
			this.builder.Append("Select * from MisaZo_OrderInfo where orderid=?orderid");
			MySqlParameter[] para ={ 
									MySqlHelper.MakeInParam("?orderid",MySqlDbType.VarChar,100,orderId)
								};
			return MySqlHelper.RunParamedSqlGetDataSet(this.builder.ToString(), para);
		}


		/// <summary>
		/// Paged pay mode listing. With AutoId 5 the extra condition " and [AutoId]=?AutoId" is
		/// passed to SqlBuilder and narrows the page to that row; with 0 or less, null is passed
		/// and all rows are paged.
		/// </summary>
		public DataSet GetThirdPartPayMode(ThirdPartPayMode tppm)
		{
			this.builder = new StringBuilder();
			this.builder.Append(MySqlHelper.SqlBuilder("MisaZo_ThirdPartPayMode", tppm.ColumnList, tppm.AutoId > 0 ? " and [AutoId]=?AutoId" : null, tppm.PageSize, tppm.PageIndex, "[AutoId]"));
			// The ?AutoId parameter is bound on both paths, including when the condition text was
			// left out.
			MySqlParameter[] para ={ MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, tppm.AutoId) };
			return MySqlHelper.RunParamedSqlGetDataSet(this.builder.ToString(), para);
		}
		/// <summary>
		/// Pay modes of one language, unpaged.
		/// </summary>
		public DataSet GetThirdPartPayMode(string languages)
		{
			this.builder = new StringBuilder();
			this.builder.Append("Select * from MisaZo_ThirdPartPayMode Where [Languages]=?Languages");
			MySqlParameter[] para ={ MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, languages) };
			return MySqlHelper.RunParamedSqlGetDataSet(this.builder.ToString(), para);
		}
		/// <summary>
		/// Same lookup as GetThirdPayModeDetails but keyed by AutoId instead of name.
		/// </summary>
		public string GetThirdPayModePayInfo(ThirdPartPayMode tppm)
		{
			this.builder = new StringBuilder();
			this.builder.Append("Select [RelatingInfo] from MisaZo_ThirdPartPayMode Where [AutoId]=?AutoId");
			MySqlParameter[] para ={ MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, tppm.AutoId) };
			object obj = MySqlHelper.RunParamedSqlGetFirstCellValue(this.builder.ToString(), para);
			return obj == null ? string.Empty : obj.ToString();
		}

		#endregion

		#region 处理与订单信息相关的会员信息
		/// <summary>
		/// Adds an order's PointsDonation to its member's PointNum, then marks the order
		/// PointHandled=1. The two updates are separate statements, so a failure between them
		/// leaves points added with the order still unflagged.
		/// </summary>
		public int HandleMemberInfoOfRelatingOrderInfo(OrderInfo oi)
		{
			//处理与订单信息相关的会员信息
			this.builder = new StringBuilder();
			this.builder.Append("Update MisaZo_Member set PointNum=PointNum+?pointsdonation where MemberId=?memberid");
			MySqlParameter[] para ={
									MySqlHelper.MakeInParam("?pointsdonation",MySqlDbType.Int32,4,oi.PointsDonation),
									MySqlHelper.MakeInParam("?memberid",MySqlDbType.VarChar,50,oi.MemberId)
								};
			int value = 0;
			value = MySqlHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), para);
			// The order is flagged only when the member row was found. With a matching member and
			// order the method returns the second update's count, 1; with an unknown MemberId it
			// returns 0 and the order stays unhandled.
			if (value > 0)
			{
				//若处理了,则改变订单信息的积分处理状态
				this.builder = new StringBuilder();
				this.builder.Append("update MisaZo_OrderInfo set PointHandled=1 where autoid=?autoid");
				MySqlParameter[] para1 ={ MySqlHelper.MakeInParam("?autoid", MySqlDbType.Int32, 4, oi.AutoId) };
				return MySqlHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), para1);
			}
			return value;
		}
		#endregion

		#region 会员收藏管理
		/// <summary>
		/// Lists a member's favourites together with the picture, name and market price of each
		/// saved product, read from the product table of the favourite's language.
		/// </summary>
		public DataSet GetMemberCollection(MemberCollection mc)
		{
			this.builder = new StringBuilder();
			// Only letters, digits and underscores are kept because the language is joined
			// straight into a table name, not passed as a parameter. A null language is treated as
			// empty, and "en-US" becomes "enUS", giving the table MisaZo_ProductenUS.
			string languages = System.Text.RegularExpressions.Regex.Replace(mc.Languages ?? string.Empty, "[^A-Za-z0-9_]", string.Empty);
			this.builder.Append("Select  MisaZo_MemberCollection.*,MisaZo_Product" + languages + ".[smallpicpath],MisaZo_Product" + languages + ".[ProName],MisaZo_Product" + languages + ".[MarketPrice] from MisaZo_MemberCollection,MisaZo_Product" + languages + " where [MemberId]=?MemberId and MisaZo_Product" + languages + ".[autoid]=MisaZo_MemberCollection.[proid]");
			MySqlParameter[] para ={ MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, mc.MemberId) };
			// The join is inner, so a favourite whose product is missing from that language's
			// table does not appear.
			return MySqlHelper.RunParamedSqlGetDataSet(this.builder.ToString(), para);
		}
		public int DelMemberCollection(MemberCollection mc)
		{
			this.builder = new StringBuilder();
			// Matching MemberId as well as AutoId means a favourite is removed only through the
			// member who saved it.
			this.builder.Append("Delete from MisaZo_MemberCollection where [AutoId]=?AutoId and [MemberId]=?MemberId");
			MySqlParameter[] para ={ MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, mc.AutoId), MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, mc.MemberId) };
			// Returns 0 when no favourite of the member has that AutoId.
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), para);
		}
		/// <summary>
		/// Saves a product to a member's favourites unless it is already there, stamping AddingTime
		/// with the current time.
		/// </summary>
		public int AddMemberCollection(MemberCollection mc)
		{
			this.builder = new StringBuilder();
			this.builder.Append("INSERT INTO MisaZo_MemberCollection ( [ProId] ,[MemberId] ,[AddingTime] ,");
			this.builder.Append("[Languages] ) VALUES (?ProId,?MemberId,?AddingTime,?Languages)");
			MySqlParameter[] para ={
								   MySqlHelper.MakeInParam("?ProId",MySqlDbType.Int32,4,mc.ProId),
								   MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,mc.MemberId),
								   MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,8,DateTime.Now),
								   MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,mc.Languages)
								   };
			// A product this member already saved returns -2 and nothing is inserted; otherwise the
			// insert's affected row count.
			object saved = MySqlHelper.RunParamedSqlGetFirstCellValue("select count([AutoId]) from MisaZo_MemberCollection where [ProId]=?ProId and [MemberId]=?MemberId", para);
			// The same parameter array feeds both the count and the insert. Convert.ToInt32 turns
			// a null count into 0, so the insert then goes ahead.
			if (Convert.ToInt32(saved) > 0)
			{
				return -2;
			}
			return MySqlHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), para);
		}
		#endregion
	}
}
