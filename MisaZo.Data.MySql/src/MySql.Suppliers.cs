/*
 * Provides the MySql data-access methods for suppliers, mailbox settings, delivery addresses,
 * navigation items and navigation types. Most methods build one SQL statement and pass it to
 * MySqlHelper. Writes bind entity fields through MakeInParam and return the affected-row count
 * from RunParamedSqlReturnAffectedRowNum. Reads return a DataSet, from a fixed query, a
 * parameterised query or MySqlHelper.SqlBuilder for paged listings. Methods that build SQL text
 * reassign the class-level builder field at the start of each call. Adds and edits stamp
 * AddingTime or AlteringTime with DateTime.Now rather than taking a time from the entity.
 */
using System;
using System.Data;
using System.Text;
using MisaZo.Entity;
using MisaZo.Common;
using MySql.Data.MySqlClient;

namespace MisaZo.Data {

 //数据访问的MySql实现
 public partial class MySql {

//-------------------供应商设置开始----------------------
  //修改供应商
  public int EditSupplier(Supplier s) {
   // A new StringBuilder replaces the shared builder field first, so text left over from an
   // earlier call is never appended to.
   builder = new StringBuilder();
   // Every column except AutoId is overwritten from s, so empty fields on s clear the stored
   // values. The row is chosen by AutoId alone, and Languages can be moved to another value here.
   builder.Append("update MisaZo_Supplier set [SupplierName]=?SupplierName,[Site]=?Site,[Address]=?Address,[Email]=?Email,[Tel]=?Tel,[CellPhone]=?CellPhone,[Contact]=?Contact,[Fax]=?Fax,[PostCode]=?PostCode,[Remarks]=?Remarks,[AlteringTime]=?AlteringTime,[Languages]=?Languages where [AutoId]=?AutoId");   
   MySqlParameter[] parameters = {  
			    MySqlHelper.MakeInParam("?SupplierName",MySqlDbType.VarChar,50,s.SupplierName),
                MySqlHelper.MakeInParam("?Site",MySqlDbType.VarChar,50,s.Site),
                MySqlHelper.MakeInParam("?Address",MySqlDbType.VarChar,100,s.Address),
                MySqlHelper.MakeInParam("?Email",MySqlDbType.VarChar,50,s.Email),
                MySqlHelper.MakeInParam("?Tel",MySqlDbType.VarChar,20,s.Tel),
                MySqlHelper.MakeInParam("?CellPhone",MySqlDbType.VarChar,20,s.CellPhone),
                MySqlHelper.MakeInParam("?Contact",MySqlDbType.VarChar,50,s.Contact),
                MySqlHelper.MakeInParam("?Fax",MySqlDbType.VarChar,20,s.Fax),
                MySqlHelper.MakeInParam("?PostCode",MySqlDbType.VarChar,10,s.PostCode),
                MySqlHelper.MakeInParam("?Remarks",MySqlDbType.VarChar,200,s.Remarks),
                MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,4,DateTime.Now),
				MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,s.Languages),
			    MySqlHelper.MakeInParam("AutoId",MySqlDbType.Int32,4,s.AutoId),
				}; 
   return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
  }

  //删除供应商
  public int DelSupplier(Supplier s) {
   builder = new StringBuilder();
   // Only s.AutoId is read; every other field of the Supplier is ignored.
   builder.Append("delete from MisaZo_Supplier where [AutoId]=?AutoId");
   MySqlParameter[] parameters = {  
			    MySqlHelper.MakeInParam("AutoId",MySqlDbType.Int32,4,s.AutoId),
			   }; 
   return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
  }

  //获取单个供应商
  public DataSet GetSupplier(Supplier s) {
   builder = new StringBuilder();
   // Columns, paging and ordering all come from s: SqlBuilder gets ColumnList, PageSize, PageIndex
   // and SortingName with a null condition. No Languages filter is applied, unlike the string
   // overload below.
   builder.Append(MySqlHelper.SqlBuilder("MisaZo_Supplier", s.ColumnList, null, s.PageSize, s.PageIndex, s.SortingName));
   return MySqlHelper.RunSqlGetDataSet(builder.ToString());

  }

  //获取供应商（同一语言下的）
  public DataSet GetSupplier(string Languages) {
   builder = new StringBuilder();
   // Exact equality on Languages, so only suppliers stored with precisely this language value are
   // returned.
   builder.Append("select * from MisaZo_Supplier where [Languages]=?Languages");
   MySqlParameter[] parameters = {  
			    MySqlHelper.MakeInParam("Languages",MySqlDbType.VarChar,20,Languages),
			   }; 
   return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
  }
  //获取供应商
  public DataSet GetSupplier() {
   // No filter at all; rows come back in descending AutoId order.
   return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_Supplier order by [AutoId] desc");
  }
  //搜索供应商
  public DataSet SearchSupplier(Supplier s) {
   builder = new StringBuilder();
   // ColumnList is placed into the SQL text as it stands, so it must already be a valid column
   // list. The Languages filter is always present, and the optional conditions below are appended
   // to it with "and".
   builder.Append("select "+s.ColumnList+" from MisaZo_Supplier where [Languages]=?Languages");
   
   //建立参数列表
   System.Collections.ArrayList parameterList = new System.Collections.ArrayList();
   parameterList.Add(MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,s.Languages));

   //按供应商名查找
   if(s.SupplierName!="") {
    // concat wraps the value in % on both sides, so this is a substring match: SupplierName "ab"
    // matches a stored "Labs".
    builder.Append(" and [SupplierName] like concat('%',?SupplierName,'%')");
    parameterList.Add(MySqlHelper.MakeInParam("?SupplierName",MySqlDbType.VarChar,50,s.SupplierName));
   }
   
   //按联系人
   if(s.Contact!="") {
    builder.Append(" and [Contact] like concat('%',?Contact,'%')");
    parameterList.Add(MySqlHelper.MakeInParam("?Contact",MySqlDbType.VarChar,50,s.Contact));
   }
   
   // ToArray with the element type gives the typed MySqlParameter[] that the helper call needs.
   MySqlParameter[] parameters=(MySqlParameter[])parameterList.ToArray(typeof(MySqlParameter));	
   return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(),parameters);	
  }



  //获取供应商名称
  public string GetSupplierName(int autoId) {
   builder = new StringBuilder();
   builder.Append("select SupplierName from MisaZo_Supplier where autoid=?autoid");	
   MySqlParameter[] parameters = {  
			    MySqlHelper.MakeInParam("?autoid",MySqlDbType.Int32,4, autoId),
			   }; 
   // A null first cell is turned into string.Empty below, so callers never receive null from this
   // method.
   object obj=MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parameters);
   return obj==null?string.Empty:obj.ToString();
  
  }
//----------------供应商设置结束-----------------------

//----------------邮箱设置开始------------------------
  //添加邮箱
  public int AddEmailConfig(EmailConfig ec) {
   builder = new StringBuilder();
   builder.Append("INSERT INTO MisaZo_EmailConfig ( ");
   builder.Append("[Email] ,[Pwd] ,[EmailCarbonCopy] ,[SmtpServer] ,[PopServer] ,");
   // AddingTime comes from DateTime.Now, not from ec, and AlteringTime is left out of the insert.
   builder.Append("[AddingTime],[IsOpen],[Languages]) VALUES (?Email,?Pwd,?EmailCarbonCopy,?SmtpServer,?PopServer,?AddingTime,?IsOpen,?Languages)");	
  
   // IsOpen is stored as given. Adding an open config does not clear the flag on other rows;
   // ResetOpenStatus does that as a separate call.
   MySqlParameter[] parameters = {  
                MySqlHelper.MakeInParam("?Email",MySqlDbType.VarChar,100,ec.Email),
                MySqlHelper.MakeInParam("?Pwd",MySqlDbType.VarChar,100,ec.Pwd),
                MySqlHelper.MakeInParam("?EmailCarbonCopy",MySqlDbType.Text,16,ec.EmailCarbonCopy),
                MySqlHelper.MakeInParam("?SmtpServer",MySqlDbType.VarChar,50,ec.SmtpServer),
                MySqlHelper.MakeInParam("?PopServer",MySqlDbType.VarChar,50,ec.PopServer),
   				MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,8,DateTime.Now),
			   	MySqlHelper.MakeInParam("?IsOpen",MySqlDbType.Bit,2,ec.IsOpen),
				MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,ec.Languages),
				}; 
   return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
  }

  //修改邮箱
  public int EditEmailConfig(EmailConfig ec) {
   builder = new StringBuilder();
   builder.Append("UPDATE MisaZo_EmailConfig set ");
   builder.Append("[Email] = ?Email,[Pwd] = ?Pwd,[EmailCarbonCopy] = ?EmailCarbonCopy,");
   builder.Append("[SmtpServer] = ?SmtpServer,[PopServer] = ?PopServer,");
   // All fields, including IsOpen and Languages, are replaced on the row with ec.AutoId;
   // AddingTime is left unchanged.
   builder.Append("[AlteringTime] = ?AlteringTime,[IsOpen]=?IsOpen,[Languages]=?Languages WHERE [AutoId]=?AutoId");
  
   MySqlParameter[] parameters = {  
                MySqlHelper.MakeInParam("?Email",MySqlDbType.VarChar,100,ec.Email),
                MySqlHelper.MakeInParam("?Pwd",MySqlDbType.VarChar,100,ec.Pwd),
                MySqlHelper.MakeInParam("?EmailCarbonCopy",MySqlDbType.Text,16,ec.EmailCarbonCopy),
                MySqlHelper.MakeInParam("?SmtpServer",MySqlDbType.VarChar,50,ec.SmtpServer),
                MySqlHelper.MakeInParam("?PopServer",MySqlDbType.VarChar,50,ec.PopServer),
   				MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,8,DateTime.Now),
				MySqlHelper.MakeInParam("?IsOpen",MySqlDbType.Bit,2,ec.IsOpen),
				MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,ec.Languages),
				MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,ec.AutoId),
				}; 
   return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
  }


  //删除邮箱
  public int DelEmailConfig(EmailConfig ec) {
   builder = new StringBuilder();
   builder.Append("Delete from  MisaZo_EmailConfig where [AutoId]=?AutoId");
   MySqlParameter[] parameters = {  
   			    MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,ec.AutoId),
			   }; 
   return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
  }

  //获取邮箱
  public DataSet GetEmailConfig(EmailConfig ec) {
   // Unlike GetSupplier(Supplier), the sort is fixed to [AutoId]; only ColumnList and the paging
   // values are taken from ec.
   return MySqlHelper.RunSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_EmailConfig", ec.ColumnList, null, ec.PageSize, ec.PageIndex, "[AutoId]"));
  }

  //获取所有邮箱配置
  public DataSet GetEmailConfig() {
   return MySqlHelper.RunSqlGetDataSet("Select * from MisaZo_EmailConfig");
  }

  //搜索邮箱
  public DataSet SearchEmailConfig(EmailConfig ec) {
   return null;
  }
  
  //重置开启状态
  public int ResetOpenStatus(EmailConfig ec) {
   builder = new StringBuilder();
   // Sets IsOpen to 0 on every row except the one with ec.AutoId and leaves that row's own flag
   // untouched. After one config is opened, calling this with its AutoId leaves it as the only
   // open row that GetOpenEmailConfig can return.
   builder.Append("Update MisaZo_EmailConfig set [IsOpen]=0 where [AutoId]<>?AutoId");
   MySqlParameter[] parameters = {  
   			    MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,ec.AutoId),
			   }; 
   return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
  }

  //获取所有邮箱配置的条目数
  public int GetAllConfigRows() {
   builder = new StringBuilder();
   builder.Append("Select count(*) from MisaZo_EmailConfig");
   // count(*) with no grouping always yields one row. A null from the helper is still mapped to 0
   // so the Convert call never sees null.
   object config=MySqlHelper.RunSqlGetFirstCellValue(builder.ToString());
   return config==null?0:Convert.ToInt32(config);
  }

  //获取被开启的邮箱
  public DataSet GetOpenEmailConfig() {
   builder = new StringBuilder();
   // Returns every row flagged open; the result holds several rows if more than one is open.
   builder.Append("Select * from MisaZo_EmailConfig where [IsOpen]=1");
   return MySqlHelper.RunSqlGetDataSet(builder.ToString());
  }
//----------------邮箱设置结束------------------------

//----------------常规查询方法--------------有关安全性请注意---
//tableName代表表名,colToQuery代表要查找的列名,colsToQuery代表要查询出来的列名,valToQueryBy代表对colToQuery进行约束的值
//不管对数字查询还是对字符查询,统一使用此方法,请注意传递参数
  public static DataSet GeneralQuery(string tableName,string colsToQuery,string colToQueryBy,string terms, object valToQueryBy, object orderTerms) {
   // Static and uses a local StringBuilder, so it never touches the builder field. The text takes
   // the form "select {colsToQuery} from {tableName}  where {colToQueryBy} {terms} {value}
   // {orderTerms}". Every piece except a non-numeric value is inserted as raw text, so callers
   // pass SQL fragments, for example terms "=" or "like".
   StringBuilder builder = new StringBuilder();
   builder.Append("select  ");
   builder.Append(colsToQuery);
   builder.Append(" from ");
   builder.Append(tableName);
   builder.Append(" ");
   builder.Append(" where ");
   builder.Append(colToQueryBy);
   builder.Append(" ");
   builder.Append(terms);
   builder.Append(" ");
   // Values that Util.IsNumber accepts are written in as literals: colToQueryBy "AutoId", terms
   // "=" and value 5 give "where AutoId = 5". Anything else is replaced by the ?valToQueryBy
   // placeholder. valToQueryBy must not be null, because ToString is called on it here and again
   // below.
   if(Util.IsNumber(valToQueryBy.ToString()))
     builder.Append(valToQueryBy);     	
   else
     builder.Append("?valToQueryBy");
  
  
   builder.Append(" ");
   // orderTerms is optional. When given, it must be a complete clause such as "order by AutoId
   // desc", because nothing is put before it.
   if(orderTerms!=null)
     builder.Append(orderTerms);
      
   // The parameter is always built, even when the value was written in as a number and no
   // placeholder is present. Its declared size is the length of the value's string form.
   MySqlParameter[] parameters = {  
			    MySqlHelper.MakeInParam("?valToQueryBy",MySqlDbType.VarChar,valToQueryBy.ToString().Length,valToQueryBy.ToString()),
			   }; 
   return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
  }

//----------------常规查询方法结束--------------------------

//----------------收获地址开始--------------------------
  //添加
  public int AddList(AddressList al) {
   builder = new StringBuilder();
   // AddingTime is taken from DateTime.Now. MemberId and DeliveryAreaId are bound as VarChar
   // strings.
   builder.Append("insert into MisaZo_AddressList([MemberId],[DeliveryAreaId],[Consignee],[ZipCode],[CellPhone],[Fax],[Tel],[Address],[Email],[AddingTime],[Remarks]) values(?MemberId,?DeliveryAreaId,?Consignee,?ZipCode,?CellPhone,?Fax,?Tel,?Address,?Email,?AddingTime,?Remarks)");
   MySqlParameter[] parameters = {  
   			    MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,al.MemberId),
                MySqlHelper.MakeInParam("?DeliveryAreaId",MySqlDbType.VarChar,50,al.DeliveryAreaId),
                MySqlHelper.MakeInParam("?Consignee",MySqlDbType.VarChar,50,al.Consignee),
                MySqlHelper.MakeInParam("?ZipCode",MySqlDbType.VarChar,50,al.ZipCode),
                MySqlHelper.MakeInParam("?CellPhone",MySqlDbType.VarChar,50,al.CellPhone),
                MySqlHelper.MakeInParam("?Fax",MySqlDbType.VarChar,50,al.Fax),
                MySqlHelper.MakeInParam("?Tel",MySqlDbType.VarChar,50,al.Tel),
                MySqlHelper.MakeInParam("?Address",MySqlDbType.VarChar,50,al.Address),
                MySqlHelper.MakeInParam("?Email",MySqlDbType.VarChar,50,al.Email),
			    MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,8,DateTime.Now),
                MySqlHelper.MakeInParam("?Remarks",MySqlDbType.VarChar,200,al.Remarks),
				}; 
   return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
  }

  //修改
  public int EditList(AddressList al) {
   builder = new StringBuilder();
   builder.Append("update MisaZo_AddressList set [DeliveryAreaId]=?DeliveryAreaId,[Consignee]=?Consignee,[ZipCode]=?ZipCode,[CellPhone]=?CellPhone");
   // The where clause needs both AutoId and MemberId to match, so an edit changes a row only if it
   // belongs to that member. MemberId itself is not updated.
   builder.Append(",[Fax]=?Fax,[Tel]=?Tel,[Address]=?Address,[Email]=?Email,[AlteringTime]=?AlteringTime,[Remarks]=?Remarks where [AutoId]=?AutoId and [MemberId]=?MemberId");
   MySqlParameter[] parameters = {  
                MySqlHelper.MakeInParam("?DeliveryAreaId",MySqlDbType.VarChar,50,al.DeliveryAreaId),
                MySqlHelper.MakeInParam("?Consignee",MySqlDbType.VarChar,50,al.Consignee),
                MySqlHelper.MakeInParam("?ZipCode",MySqlDbType.VarChar,50,al.ZipCode),
                MySqlHelper.MakeInParam("?CellPhone",MySqlDbType.VarChar,50,al.CellPhone),
                MySqlHelper.MakeInParam("?Fax",MySqlDbType.VarChar,50,al.Fax),
                MySqlHelper.MakeInParam("?Tel",MySqlDbType.VarChar,50,al.Tel),
                MySqlHelper.MakeInParam("?Address",MySqlDbType.VarChar,50,al.Address),
                MySqlHelper.MakeInParam("?Email",MySqlDbType.VarChar,50,al.Email),
			    MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,8,DateTime.Now),
                MySqlHelper.MakeInParam("?Remarks",MySqlDbType.VarChar,200,al.Remarks),
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,al.AutoId),
                MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,al.MemberId),
				}; 
   return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
  }

  //获取某个会员的收货地址
  public DataSet GetAddressList(AddressList al) {
   builder = new StringBuilder();
   // Returns every address of the member in al.MemberId; all other fields of al are ignored.
   builder.Append("select * from MisaZo_AddressList where [MemberId]=?MemberId");
   MySqlParameter[] parameters = {  
			    MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,al.MemberId),
			   }; 
   return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
  }

  //获取某个收货地址
  public DataSet GetAddressListByAutoId(AddressList al) {
   builder = new StringBuilder();
   // Looks the address up by AutoId alone, with no MemberId condition, unlike EditList.
   builder.Append("Select * from MisaZo_AddressList where [AutoId]=?AutoId");
   MySqlParameter[] parameters = {  
			    MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,al.AutoId),
			   }; 
   return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters); 
  }

  //删除收货地址
  public int DelAddressList(int AutoId) {
   // Takes a bare id instead of an AddressList and deletes by AutoId with no member condition.
   builder = new StringBuilder();
   builder.Append("delete from MisaZo_AddressList where [AutoId]=?AutoId");
   MySqlParameter[] parameters = {  
			    MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId),
			   }; 
   return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
  }

  //获取拼合的地址
  public DataSet GetComposedAddressList(AddressList al) {
   builder = new StringBuilder();
   // Joins each address to its delivery area and builds a label of the form Consignee(AreaName):
   // Consignee "X" with AreaName "North" gives "X(North)". The label is returned beside the
   // address AutoId, and distinct drops repeated label and id pairs. Addresses whose
   // DeliveryAreaId has no matching area row are left out by the join.
   builder.Append("Select distinct concat(MisaZo_AddressList.[Consignee],'(',MisaZo_DeliveryArea.[AreaName],')') as NameAddress,MisaZo_AddressList.[AutoId] from MisaZo_AddressList,MisaZo_DeliveryArea where MisaZo_AddressList.[DeliveryAreaId]=MisaZo_DeliveryArea.[AutoId] and MisaZo_AddressList.[MemberId]=?MemberId and exists(select [memberid] from MisaZo_AddressList where [memberid]=?Memberid)");
   MySqlParameter[] parameters = {  
                MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,al.MemberId),
                MySqlHelper.MakeInParam("?MembeiId",MySqlDbType.VarChar,50,al.MemberId),
				}; 
   return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
  }

//----------------收获地址结束--------------------------

//----------------检索项设置开始------------------------
  //添加新导航
  public int AddNavItems(NavItems ni) {
   builder = new StringBuilder();
   // AddingTime is set from DateTime.Now; AutoId is not supplied.
   builder.Append("Insert Into MisaZo_NavItems([AddingTime],[Content],[IsPublished],[Languages],[navID])");
   builder.Append("values");
   builder.Append("(?AddingTime,?Content,?IsPublished,?Languages,?navID)");
   // Size 0 is passed for the Date, Bit and Int32 parameters, and 16 for Content.
   MySqlParameter[] parameters = { 
    			    MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,0,DateTime.Now),
                    MySqlHelper.MakeInParam("?Content",MySqlDbType.Text,16,ni.Content),
                    MySqlHelper.MakeInParam("?IsPublished",MySqlDbType.Bit,0,ni.IsPublished),
                    MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,ni.Languages),
                    MySqlHelper.MakeInParam("?navId",MySqlDbType.Int32,0,ni.navID),
				}; 
   return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
  }

  //修改
  public int EditNavItems(NavItems ni) {
   builder = new StringBuilder();
   // Replaces every editable column, including navID and Languages, on the row with ni.Autoid.
   builder.Append("Update MisaZo_NavItems Set [AlteringTime]=?AlteringTime,[Content]=?Content,[IsPublished]=?IsPublished,[Languages]=?Languages,[navID]=?navId where [AutoId]=?AutoId");
   MySqlParameter[] parameters = { 
    			    MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,0,DateTime.Now),
                    MySqlHelper.MakeInParam("?Content",MySqlDbType.Text,16,ni.Content),
                    MySqlHelper.MakeInParam("?IsPublished",MySqlDbType.Bit,0,ni.IsPublished),
                    MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,ni.Languages),
                    MySqlHelper.MakeInParam("?navId",MySqlDbType.Int32,0,ni.navID),
                    MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,0,ni.Autoid),
				}; 
   return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
  }

  //删除
  public int DelNavItems(NavItems ni) {
   builder = new StringBuilder();
   builder.Append("Delete From MisaZo_NavItems where [AutoId]=?AutoId");
   MySqlParameter[] parameters = { 
                    MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,0,ni.Autoid),
                    }; 
   return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
  }

  //获取
  public DataSet GetNavItems(NavItems ni) {
      // Paged listing sorted by [AutoId]; ni supplies only ColumnList, PageSize and PageIndex.
      return MySqlHelper.RunSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_NavItems", ni.ColumnList, null, ni.PageSize, ni.PageIndex, "[AutoId]"));
  }

  //获取
  public DataSet GetNavItems() {
   builder = new StringBuilder();
   // Every navigation item regardless of language, in descending AutoId order.
   builder.Append("Select * From MisaZo_NavItems order by [AutoId] desc");
   return MySqlHelper.RunSqlGetDataSet(builder.ToString());
  }

  //搜索
  public DataSet SearchNavItems(NavItems ni) {
   return null;
  }

  /// <summary>
  /// Returns all navigation items whose Languages column exactly equals the given value, in no set
  /// order.
  /// </summary>
  public DataSet GetNavItems(string Languages) {
   builder = new StringBuilder();
   builder.Append("Select * From MisaZo_NavItems where [Languages]=?Languages");
   MySqlParameter[] parameters = {  
			    MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,Languages),
			   }; 
   return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parameters);
  }
//----------------检索项设置结束------------------------

//-------------------------导航类型分级操作整合开始-------------------------
  //添加顶级
  public int AddNavType(NavType nt) {
   builder = new StringBuilder();
   // All seven columns come from nt. Unlike the other inserts here, no adding time is written.
   builder.Append("Insert Into MisaZo_NavType([IsPublished],[Languages],[NavName],[SortingValue],[UrlToNav],[IsInner],[Content])");
   builder.Append("values");
   builder.Append("(?IsPublished,?Languages,?NavName,?SortingValue,?UrlToNav,?IsInner,?Content)");
   MySqlParameter[] parameters = { 
                    MySqlHelper.MakeInParam("?IsPublished",MySqlDbType.Bit,0,nt.IsPublished),
                    MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,nt.Languages),
                    MySqlHelper.MakeInParam("?NavName",MySqlDbType.VarChar,100,nt.NavName),
                    MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,0,nt.SortingValue),
                    MySqlHelper.MakeInParam("?UrlToNav",MySqlDbType.VarChar,100,nt.UrlToNav),
                    MySqlHelper.MakeInParam("?IsInner",MySqlDbType.Bit,0,nt.IsInner),
                    MySqlHelper.MakeInParam("?Content",MySqlDbType.Text,0,nt.Content),
				}; 
   return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
  }
 }
}
//-------------------------导航类型分级操作整合结束-------------------------
