/*
 * The partial MySql class handles stored data for order detail lines, friend links, brands,
 * product units and help categories, each in its own MisaZo_ table. Most methods build SQL text in
 * the shared builder field and bind entity values as ?-named MySqlParameter objects through
 * MySqlHelper.MakeInParam. They then hand both to a MySqlHelper runner that returns an
 * affected-row count, a DataSet or a single cell. Paged listings do not write their select by
 * hand; they pass a table name, column list, page size, page index and sort column to
 * MySqlHelper.SqlBuilder. Many queries filter by a Languages string, so one table holds rows for
 * several site languages, while updates and deletes locate their row by AutoId.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using MySql.Data;
using MySql.Data.MySqlClient;
using MisaZo.Entity;
namespace MisaZo.Data
{
    public partial class MySql
    {
        #region 前台-订单详细

        /// <summary>
        /// 添加订单详细
        /// </summary>
        /// <param name="od">订单详细实体</param>
        /// <returns>返回受影响行数</returns>
        public int AddOrderDetails(OrderDetails od)
        {
            // Each method replaces the shared builder field with a fresh StringBuilder before
            // appending, so no SQL text left from an earlier call on this instance ends up in the
            // new statement.
            builder = new StringBuilder();
            // The ten column names here line up in order with the ten ?-markers appended next and
            // the ten parameters below, so adding a column means changing all three places
            // together.
            builder.Append("insert into MisaZo_OrderDetails([OrderAutoId],[ProId],[ItemNum],[IsBuyByPoint],[FinalSum],[AddingTime],[Languages],[UnitPrice],[Weight],[BackRemarks])values(");
            builder.Append("?OrderAutoId,?ProId,?ItemNum,?IsBuyByPoint,?FinalSum,?AddingTime,?Languages,?UnitPrice,?Weight,?BackRemarks)");
            // AddingTime is taken from od.AddingTime rather than from DateTime.Now as in the other
            // inserts of this class, so the stored time is whatever the caller put into the
            // entity.
            MySqlParameter[] parm = new MySqlParameter[10]{
                MySqlHelper.MakeInParam("?OrderAutoId",MySqlDbType.Int32,4,od.OrderAutoId),
                MySqlHelper.MakeInParam("?ProId",MySqlDbType.Int32,4,od.ProId),
                MySqlHelper.MakeInParam("?ItemNum",MySqlDbType.Decimal,9,od.ItemNum),
                MySqlHelper.MakeInParam("?IsBuyByPoint",MySqlDbType.Bit,2,od.IsBuyByPoint),
                MySqlHelper.MakeInParam("?FinalSum",MySqlDbType.Decimal,8,od.FinalSum),
                MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,4,od.AddingTime),
                MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,od.Languages),
                MySqlHelper.MakeInParam("?UnitPrice",MySqlDbType.Decimal,8,od.UnitPrice),
                MySqlHelper.MakeInParam("?Weight",MySqlDbType.Decimal,8,od.Weight),
                MySqlHelper.MakeInParam("?BackRemarks",MySqlDbType.VarChar,200,od.BackRemarks)
            };
            // The helper's result is returned as is; the summary describes it as the affected row
            // count, so a single inserted line gives 1.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }

        public int EditOrderDetails(OrderDetails od)
        {
            builder = new StringBuilder();
            // Only quantity, point-purchase flag, totals, weight, unit price and back remarks are
            // rewritten; OrderAutoId, ProId, Languages and AddingTime keep their stored values,
            // and the row is located by AutoId alone.
            builder.Append("update MisaZo_OrderDetails set [ItemNum]=?ItemNum,[IsBuyByPoint]=?IsBuyByPoint,[FinalSum]=?FinalSum,[BackRemarks]=?BackRemarks,[AlteringTime]=?AlteringTime,[UnitPrice]=?UnitPrice,[Weight]=?Weight where [AutoId]=?AutoId");
            // AlteringTime is bound to DateTime.Now at call time instead of being read from od, so
            // every edit stamps the current moment.
            MySqlParameter[] parm = new MySqlParameter[8]{
                MySqlHelper.MakeInParam("?ItemNum",MySqlDbType.Decimal,9,od.ItemNum),
                MySqlHelper.MakeInParam("?IsBuyByPoint",MySqlDbType.Bit,2,od.IsBuyByPoint),
                MySqlHelper.MakeInParam("?FinalSum",MySqlDbType.Decimal,8,od.FinalSum),
                MySqlHelper.MakeInParam("?BackRemarks",MySqlDbType.VarChar,100,od.BackRemarks),
                MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,4,DateTime.Now),
                MySqlHelper.MakeInParam("?UnitPrice",MySqlDbType.Decimal,8,od.UnitPrice),
                MySqlHelper.MakeInParam("?Weight",MySqlDbType.Decimal,8,od.Weight),
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,od.AutoId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }

        public int DelOrderDetails(OrderDetails od)
        {
            builder = new StringBuilder();
            // Removes one detail line by its AutoId; other lines that share the same OrderAutoId
            // are not touched.
            builder.Append("delete from MisaZo_OrderDetails where [AutoId]=?AutoId");
            MySqlParameter[] parm = new MySqlParameter[1]{
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,od.AutoId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }

        public DataSet GetOrderDetails(OrderDetails od)
        {
            builder = new StringBuilder();
            // Only od.AutoId is read from the entity; every column of the matching detail row is
            // selected.
            builder.Append("select * from MisaZo_OrderDetails where [AutoId]=?AutoId");
            MySqlParameter[] parm = new MySqlParameter[1]{
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,od.AutoId)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parm);
        }

        public DataSet GetOrderDetailsByOrderAutoId(OrderDetails od)
        {
            builder = new StringBuilder();
            // The comma join keeps only detail lines whose ProId matches a MisaZo_Product AutoId,
            // so a line pointing at a product that no longer exists drops out. For example, an
            // order with three lines, one of them for a removed product, returns two rows. ProName
            // and ProCode precede the detail columns.
            builder.Append("Select MisaZo_Product.[ProName] as ProName,MisaZo_Product.[ProCode] as ProCode,MisaZo_OrderDetails.* from MisaZo_OrderDetails,MisaZo_Product where MisaZo_OrderDetails.[ProId]=MisaZo_Product.[AutoId] and MisaZo_OrderDetails.[OrderAutoId]=?OrderAutoId");
            MySqlParameter[] parm = new MySqlParameter[1]{
                MySqlHelper.MakeInParam("?OrderAutoId",MySqlDbType.Int32,4,od.OrderAutoId)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parm);
        }

        public DataSet GetOrderDetails(string Languages)
        {
            builder = new StringBuilder();
            // Lists the detail lines of one language with the highest AutoId first.
            builder.Append("select * from MisaZo_OrderDetails where [Languages]=?Languages order by [AutoId] desc");
            MySqlParameter[] parm = new MySqlParameter[1]{
                MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,Languages)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parm);
        }

        public DataSet GetOrderDetails()
        {
            // No filter and no parameters, so the whole table comes back with the highest AutoId
            // first.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_OrderDetails order by [AutoId] desc");
        }
        #endregion

        #region 前台-友情链接
        /// <summary>
        /// 添加友情链接
        /// </summary>
        /// <param name="fl">友情链接实体</param>
        /// <returns>返回受影响行数</returns>
        public int AddFriendLink(FriendLink fl)
        {
            builder = new StringBuilder();
            // The column list and the values list must stay in the same order, eight of each,
            // matching the eight parameters below.
            builder.Append("insert into MisaZo_FriendLink([LinkType],[LinkText],[LinkUrl],[linkStatus],[AddingTime],[SortingValue],[Languages],[PicPath])values(?LinkType,?LinkText,?LinkUrl,?LinkStatus,?AddingTime,?SortingValue,?Languages,?PicPath)");
            // AddingTime is bound to DateTime.Now, so any time already set on the entity is
            // ignored on insert.
            MySqlParameter[] parm = new MySqlParameter[8]{
                MySqlHelper.MakeInParam("?LinkType",MySqlDbType.Int32,4,fl.linkType),
                MySqlHelper.MakeInParam("?LinkText",MySqlDbType.VarChar,100,fl.linkText),
                MySqlHelper.MakeInParam("?LinkUrl",MySqlDbType.VarChar,100,fl.linkUrl),
                MySqlHelper.MakeInParam("?LinkStatus",MySqlDbType.Bit,2,fl.LinkStatus),
                MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,4,DateTime.Now),
                MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,fl.SortingValue),
                MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,fl.Languages),
                MySqlHelper.MakeInParam("?PicPath",MySqlDbType.VarChar,100,fl.PicPath)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }

        /// <summary>
        /// 编辑友情链接
        /// </summary>
        /// <param name="fl">友情链接实体</param>
        /// <returns>返回受影响行数</returns>
        public int EditFriendLink(FriendLink fl)
        {
            builder = new StringBuilder();
            // Every editable field, PicPath included, is overwritten from fl, so a caller must
            // pass the current values of the fields it does not mean to change; Languages and
            // AddingTime keep their stored values.
            builder.Append("update MisaZo_FriendLink set [LinkType]=?LinkType,[LinkText]=?LinkText,[LinkUrl]=?LinkUrl,[linkStatus]=?linkStatus,[AlteringTime]=?AlteringTime,[SortingValue]=?SortingValue,[PicPath]=?PicPath where [AutoId]=?AutoID");
            MySqlParameter[] parm = new MySqlParameter[8]{
                MySqlHelper.MakeInParam("?LinkType",MySqlDbType.Int32,1,fl.linkType),
                MySqlHelper.MakeInParam("?LinkText",MySqlDbType.VarChar,100,fl.linkText),
                MySqlHelper.MakeInParam("?LinkUrl",MySqlDbType.VarChar,100,fl.linkUrl),
                MySqlHelper.MakeInParam("?LinkStatus",MySqlDbType.Bit,2,fl.LinkStatus),
                MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,4,DateTime.Now),
                MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,fl.SortingValue),
                MySqlHelper.MakeInParam("?PicPath",MySqlDbType.VarChar,100,fl.PicPath),
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,fl.AutoId)
                
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }

        /// <summary>
        /// 删除友情链接
        /// </summary>
        /// <param name="fl">友情链接实体</param>
        /// <returns>返回受影响行数</returns>
        public int DelFriendLink(FriendLink fl)
        {
            builder = new StringBuilder();
            // Deletes one link by AutoId; the link's status and language play no part.
            builder.Append("delete from MisaZo_FriendLink where [AutoId]=?AutoId");
            MySqlParameter[] parm = new MySqlParameter[1]{
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,fl.AutoId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }

        /// <summary>
        /// 取得友情链接
        /// </summary>
        /// <param name="fl">友情链接实体</param>
        /// <returns>返回友情链接实体</returns>
        public DataSet GetFriendLink(FriendLink fl)
        {
            builder = new StringBuilder();
            ArrayList list = new ArrayList();
            // LinkStatus is compared with null, so a null status adds no condition and matches any
            // status. A set status appends the condition text and its parameter together, keeping
            // the text and the parameter list in step.
            if (fl.LinkStatus != null)
            {
                builder.Append(" and [LinkStatus]=?LinkStatus");
                list.Add(MySqlHelper.MakeInParam("?LinkStatus", MySqlDbType.Bit, 2, fl.LinkStatus));
            }
            // ArrayList.ToArray with typeof(MySqlParameter) yields a typed array; with no status
            // set it is empty and builder holds an empty string.
            MySqlParameter[] parm = (MySqlParameter[])list.ToArray(typeof(MySqlParameter));
            // The condition text, which starts with " and ", goes to SqlBuilder together with
            // fl.ColumnList, page size, page index and "[SortingValue]" as sort column. The
            // resulting statement then runs with the collected parameters.
            return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_FriendLink", fl.ColumnList, builder.ToString(), fl.PageSize, fl.PageIndex, "[SortingValue]"), parm);
        }

        public DataSet GetFriendLink(string Languages)
        {
            builder = new StringBuilder();
            // Returns only links whose LinkStatus is not 0 for one language, of every LinkType,
            // with the highest SortingValue first.
            builder.Append("select * from MisaZo_FriendLink where [Languages]=?Languages and [LinkStatus]<>0 order by [SortingValue] desc");
            MySqlParameter[] parm = new MySqlParameter[1]{
                MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,Languages)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parm);
        }


        public DataSet GetTextFriendLink(string languages)
        {
            builder = new StringBuilder();
            // Picks links with LinkType 0 and non-zero status in ascending SortingValue order,
            // unlike GetFriendLink(string), which sorts descending. For example, sort values 3, 1
            // and 2 come back as 1, 2, 3.
            builder.Append("select * from MisaZo_FriendLink where [LinkType]=0 and [LinkStatus]<>0 and [Languages]=?Languages order by SortingValue ");
            MySqlParameter[] parm = new MySqlParameter[1]{
                MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,languages)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parm);
        }

        public DataSet GetImageFriendLink(string languages)
        {
            builder = new StringBuilder();
            // Takes every LinkType other than 0, so together with GetTextFriendLink each enabled
            // link of a language is returned by exactly one of the two methods.
            builder.Append("select * from MisaZo_FriendLink where [LinkType]<>0 and [LinkStatus]<>0 and [Languages]=?Languages order by SortingValue ");
            MySqlParameter[] parm = new MySqlParameter[1]{
                MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,languages)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parm);
        }

        public DataSet GetFriendLink()
        {
            // Every link of every language and status, highest SortingValue first.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_FriendLink order by [SortingValue] desc");
        }

        public DataSet SearchFriendLink(FriendLink fl)
        { 
            return null;
        
        }
        #endregion

        #region 前台-品牌查询

        /// <summary>
        /// 添加品牌
        /// </summary>
        /// <param name="b">品牌实体</param>
        /// <returns>受影响行数</returns>
        public int AddBrand(Brand b)
        {
            builder = new StringBuilder();
            // DisplayMode is not part of this insert; of the brand methods here, only EditBrand
            // writes it.
            builder.Append("insert into MisaZo_Brand([Name],[Briefintro],[BrandPic],[SmallBrandPic],[FirmSiteUrl],[SortingValue],[AddingTime],[isrecommended],[Languages]) values(?Name,?Briefintro,?BrandPic,?SmallBrandPic,?FirmSiteUrl,?SortingValue,?AddingTime,?isrecommended,?Languages)");
            // AddingTime is bound to DateTime.Now below, so the entity's own time is not used on
            // insert.
            MySqlParameter[] parm = new MySqlParameter[9]{
                MySqlHelper.MakeInParam("?Name",MySqlDbType.VarChar,50,b.Name),
                MySqlHelper.MakeInParam("?Briefintro",MySqlDbType.Text,16,b.BriefIntro),
                MySqlHelper.MakeInParam("?BrandPic",MySqlDbType.VarChar,100,b.BrandPic),
                MySqlHelper.MakeInParam("?SmallBrandPic",MySqlDbType.VarChar,100,b.SmallBrandPic),
                MySqlHelper.MakeInParam("?FirmSiteUrl",MySqlDbType.VarChar,50,b.FirmSiteUrl),
                MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,b.SortingValue),
                MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,4,DateTime.Now),
                MySqlHelper.MakeInParam("?isrecommended",MySqlDbType.Bit,2,b.IsRecommended),
                MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,b.Languages)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }

        /// <summary>
        /// 编辑品牌
        /// </summary>
        /// <param name="b">品牌实体</param>
        /// <returns>受影响行数</returns>
        public int EditBrand(Brand b)
        {
            builder = new StringBuilder();
            // The statement is assembled in pieces; Languages and AddingTime are not in the set
            // list, so they keep their stored values.
            builder.Append("update MisaZo_Brand set ");
            builder.Append("[Name] = ?Name,[BriefIntro] = ?BriefIntro,[FirmSiteUrl] = ?FirmSiteUrl,");
            builder.Append("[SortingValue] = ?SortingValue,[IsRecommended] = ?IsRecommended,");
            builder.Append("[BrandPic] = ?BrandPic,[SmallBrandPic]=?SmallBrandPic,[DisplayMode] = ?DisplayMode,[AlteringTime]=?AlteringTime");
            // The leading space keeps "where" apart from the ?AlteringTime marker; without it the
            // text would run together as "?AlteringTimewhere".
            builder.Append(" where [AutoId]=?AutoId");
            // Ten parameters for ten markers, each of them overwritten from b, so the caller must
            // fill every field, not only the ones it changes.
            MySqlParameter[] parm = new MySqlParameter[10]{
                MySqlHelper.MakeInParam("?Name",MySqlDbType.VarChar,50,b.Name),
                MySqlHelper.MakeInParam("?BriefIntro",MySqlDbType.Text,16,b.BriefIntro),
                MySqlHelper.MakeInParam("?FirmSiteUrl",MySqlDbType.VarChar,100,b.FirmSiteUrl),
                MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,b.SortingValue),
                MySqlHelper.MakeInParam("?IsRecommended",MySqlDbType.Bit,2,b.IsRecommended),
                MySqlHelper.MakeInParam("?BrandPic",MySqlDbType.VarChar,100,b.BrandPic),
                MySqlHelper.MakeInParam("?SmallBrandPic",MySqlDbType.VarChar,100,b.SmallBrandPic),
                MySqlHelper.MakeInParam("?DisplayMode",MySqlDbType.Bit,2,b.DisplayMode),
                MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,8,DateTime.Now),
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,b.AutoId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }

        /// <summary>
        /// 删除品牌
        /// </summary>
        /// <param name="b">品牌实体</param>
        /// <returns>受影响行数</returns>
        public int DelBrand(Brand b)
        {
            builder = new StringBuilder();
            // The delete does not check MisaZo_Product. CheckBrandInProduct reports whether any
            // products still use this brand.
            builder.Append("delete from MisaZo_Brand where [AutoId]=?AutoId");
            MySqlParameter[] parm = new MySqlParameter[1]{
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,b.AutoId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }

        /// <summary>
        /// 取得品牌
        /// </summary>
        /// <param name="b">品牌实体</param>
        /// <returns>返回品牌实体</returns>
        public DataSet GetBrand(Brand b)
        {
            builder = new StringBuilder();
            // Paging and ordering by SortingValue are left to SqlBuilder with a null condition, so
            // no language or other filter applies. The statement carries no parameters and goes to
            // RunSqlGetDataSet.
            builder.Append(MySqlHelper.SqlBuilder("MisaZo_Brand", b.ColumList, null, b.PageSize, b.PageIndex, "[SortingValue]"));
            return MySqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        public DataSet GetBrand(string Languages)
        {
            builder = new StringBuilder();
            // Every brand of one language, highest SortingValue first.
            builder.Append("select * from MisaZo_Brand where [Languages]=?Languages order by [SortingValue] desc");
            MySqlParameter[] parm = new MySqlParameter[1]{
                MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,Languages)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parm);
        }

        public DataSet GetBrand()
        {
            // Every brand of every language, highest SortingValue first.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_Brand order by [SortingValue] desc");
        }

        public DataSet SearchBrand(Brand b)
        {
            builder = new StringBuilder();
            // The text returned by CheckColumnList for b.ColumList is placed directly in the
            // statement, while Languages is always bound as a parameter, so one search never spans
            // languages.
            builder.Append("select " + CheckColumnList(b.ColumList) + " from MisaZo_Brand where Languages=?Languages");
            ArrayList al = new ArrayList();
            al.Add(MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, b.Languages));
            // With b.Name null the search returns every brand of the language. Otherwise
            // concat('%',?Name,'%') matches the name anywhere in the column, so Name "ab" finds
            // both "Fabric" and "Slab".
            if (b.Name != null)
            {
                builder.Append(" and [Name] like concat('%',?Name,'%')");
                al.Add(MySqlHelper.MakeInParam("?Name", MySqlDbType.VarChar, 20, b.Name));
            }
            // The typed array always holds at least the Languages parameter, plus Name when it was
            // given.
            MySqlParameter[] parm = (MySqlParameter[])al.ToArray(typeof(MySqlParameter));
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parm);


        }

        public string GetBrandName(Brand b)
        {
            // o starts as null so that the fallback below applies when no value is read.
            Object o = null;
            builder = new StringBuilder();
            builder.Append("Select [Name] from MisaZo_Brand Where [AutoId]=?AutoId");
            MySqlParameter[] parm = new MySqlParameter[1]{
              MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,b.AutoId)
            };
            o = MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parm);
            // A null cell value becomes string.Empty; any other value is turned into text through
            // ToString.
            return o == null ? string.Empty : o.ToString();
        }

        public Boolean CheckBrandInProduct(Brand b)
        {
            builder = new StringBuilder();
            // The brand's AutoId is matched against the product table's BrandId column, and the
            // rows found are counted.
            builder.Append("Select count([autoid]) from MisaZo_Product where [BrandId]=?BrandId");
            MySqlParameter[] parm = new MySqlParameter[1]{
                MySqlHelper.MakeInParam("?BrandId",MySqlDbType.Int32,4,b.AutoId)
            };
            Object o = MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parm);
            // A null result is read as not in use. Otherwise the cell is cast to int, and any
            // count above zero, such as 3 products, gives true.
            if (o == null)
                return false;
            else if ((int)o > 0)
                return true;
            else
                return false;
        }

        #endregion

        #region 前台-产品单位

        public int AddProUnit(ProUnit pu)
        {
            builder = new StringBuilder();
            // AddingTime is stamped with DateTime.Now; the five column names match the five
            // markers and parameters in order.
            builder.Append("insert into MisaZo_ProUnit([UnitName],[Summary],[AddingTime],[Remarks],[Languages])values(?UnitName,?Summary,?AddingTime,?Remarks,?Languages)");
            MySqlParameter[] parm = new MySqlParameter[5]{
              MySqlHelper.MakeInParam("?UnitName",MySqlDbType.VarChar,50,pu.UnitName),
              MySqlHelper.MakeInParam("?Summary",MySqlDbType.VarChar,100,pu.Summary),
              MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,4,DateTime.Now),
              MySqlHelper.MakeInParam("?Remarks",MySqlDbType.VarChar,200,pu.Remarks),
              MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,pu.Languages)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }

        public int EditProUnit(ProUnit pu)
        {
            builder = new StringBuilder();
            // Languages and AddingTime keep their stored values; name, summary and remarks are
            // overwritten from pu, and AlteringTime gets the current time.
            builder.Append("update MisaZo_ProUnit Set [UnitName]=?UnitName,[Summary]=?Summary,[AlteringTime]=?AlteringTime,[Remarks]=?Remarks where [AutoId]=?AutoId");
            MySqlParameter[] parm = new MySqlParameter[5]{
                MySqlHelper.MakeInParam("?UnitName",MySqlDbType.VarChar,50,pu.UnitName),
                MySqlHelper.MakeInParam("?Summary",MySqlDbType.VarChar,100,pu.Summary),
                MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,4,DateTime.Now),
                MySqlHelper.MakeInParam("?Remarks",MySqlDbType.VarChar,200,pu.Remarks),
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,pu.AutoId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);

        }

        public int DelProUnit(ProUnit pu)
        {
            builder = new StringBuilder();
            // Removes one unit by its AutoId only.
            builder.Append("delete from MisaZo_ProUnit where [AutoId]=?AutoId");
            MySqlParameter[] parm = new MySqlParameter[1]{
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,pu.AutoId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }

        public DataSet GetProUnit(ProUnit pu)
        {
            builder = new StringBuilder();
            // Paged listing ordered by AutoId through SqlBuilder, with no condition and no
            // parameters.
            builder.Append(MySqlHelper.SqlBuilder("MisaZo_ProUnit", pu.ColumnList, null, pu.PageSize, pu.PageIndex, "[AutoId]"));
            return MySqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        public DataSet GetProUnit(string Languages)
        {
            builder = new StringBuilder();
            // Units of one language, highest AutoId first.
            builder.Append("select * from MisaZo_ProUnit where [Languages]=?Languages order by [AutoId] desc");
            MySqlParameter[] parm = new MySqlParameter[1]{
              MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,Languages)
            };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parm);
        }

        public DataSet GetProUnit()
        {
            // Every unit of every language, highest AutoId first.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_ProUnit order by [AutoId] desc");
        }
        #endregion



        #region  前台-帮助分类管理
        /// <summary>
        /// 添加帮助分类
        /// </summary>
        /// <param name="ht">帮助分类</param>
        /// <returns>受影响行数</returns>
        public int AddHelpType(HelpType ht)
        {
            builder = new StringBuilder();
            // The insert writes only name, sort value and language; no AddingTime column is set
            // here, unlike the other inserts in this class.
            builder.Append("insert into MisaZo_HelpType([TypeName],[SortingValue],[Languages])values(?TypeName,?SortingValue,?Languages)");
            // The array size comes from its initializer, so its three entries match the three
            // markers above.
            MySqlParameter[] parm = new MySqlParameter[]{
                MySqlHelper.MakeInParam("?TypeName",MySqlDbType.VarChar,100,ht.TypeName),
                MySqlHelper.MakeInParam("?SortingValue",MySqlDbType.Int32,4,ht.SortingValue),
                MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,ht.Languages)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }

        #endregion
    }
}
