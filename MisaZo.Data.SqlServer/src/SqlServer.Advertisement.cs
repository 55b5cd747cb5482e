/*
 * Carries out the advertisement table's database work: it adds, edits and deletes rows, fetches
 * one by id, pages through the rows, returns the top open row for a name, and runs a filtered,
 * paged search. Each method replaces the shared builder field with a fresh StringBuilder, builds
 * one SQL statement and sends it through SqlHelper. Values reach the database as SqlParameter
 * objects from SqlHelper.MakeInParam. The paged list and the search hand the table name, column
 * list, page size, page index and sort column to SqlHelper.SqlBuilder, which builds the final
 * query.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections;
using MisaZo.Common;
using MisaZo.Data;
using MisaZo.Entity;
namespace MisaZo.Data
{
    /// <summary>
    /// Sqlserver数据库访问类 广告模块
    /// </summary>
    public partial class SqlServer : IDataProvider
    {
        /// <summary>
        /// 添加广告
        /// </summary>
        /// <param name="a">广告实体</param>
        /// <returns></returns>
        public int AddAdvertisement(Advertisement a)
        {
            // A new StringBuilder replaces the shared field on every call, so no text from an
            // earlier statement ends up in this insert.
            builder = new StringBuilder();
            // The column list and the value list below must stay in the same order. The AlterWords
            // column is filled from the @AltWords placeholder, and that name must match the
            // parameter array.
            builder.Append("insert into MisaZo_Advertisement([CatName],[Type],[Width],[Height],[Link],[PicPath],[SmallPicPath],[IsOpen],[SortingValue],[LinkText],[Languages],[ShowPages],[ShowMethodId],[StartDate],[EndDate],[AlterWords],[FontSize],[Content],[FlashUrl])values(");
            builder.Append("@CatName,@Type,@Width,@Height,@Link,@PicPath,@SmallPicPath,@IsOpen,@SortingValue,@LinkText,@Languages,@ShowPages,@ShowMethodId,@StartDate,@EndDate,@AltWords,@FontSize,@Content,@FlashUrl)");
            // Each parameter name must match a placeholder in the statement. The sizes give the
            // declared length for each value, for example 200 for ShowPages and 20 for Languages.
            SqlParameter[] para = { 
                                    SqlHelper.MakeInParam("@CatName",SqlDbType.NVarChar,50,a.CatName),
                                    SqlHelper.MakeInParam("@Type",SqlDbType.Int,4,a.Type),
                                    SqlHelper.MakeInParam("@Width",SqlDbType.NVarChar,50,a.Width),
                                    SqlHelper.MakeInParam("@Height",SqlDbType.NVarChar,50,a.Height),
                                    SqlHelper.MakeInParam("@Link",SqlDbType.NVarChar,100,a.Link),
                                    SqlHelper.MakeInParam("@PicPath",SqlDbType.NVarChar,100,a.PicPath),
                                    SqlHelper.MakeInParam("@SmallPicPath",SqlDbType.NVarChar,100,a.SmallPicPath),
                                    SqlHelper.MakeInParam("@IsOpen",SqlDbType.Bit,2,a.IsOpen),
                                    SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,a.SortingValue),
                                    SqlHelper.MakeInParam("@LinkText",SqlDbType.NVarChar,50,a.LinkText),
                                    SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,a.Languages),
                                    SqlHelper.MakeInParam("@ShowPages",SqlDbType.NVarChar,200,a.ShowPages),
                                    SqlHelper.MakeInParam("@ShowMethodId",SqlDbType.Int,4,a.ShowMethodId),
                                    SqlHelper.MakeInParam("@StartDate",SqlDbType.SmallDateTime,8,a.StartDate),
                                    SqlHelper.MakeInParam("@EndDate",SqlDbType.SmallDateTime,8,a.EndDate),
                                    SqlHelper.MakeInParam("@AltWords",SqlDbType.NVarChar,50,a.AltWords),
                                    SqlHelper.MakeInParam("@FontSize",SqlDbType.NVarChar,50,a.FontSize),
                                    SqlHelper.MakeInParam("@Content",SqlDbType.NText,80000,a.Content),
                                    SqlHelper.MakeInParam("@FlashUrl",SqlDbType.VarChar,100,a.FlashUrl)
                                  };
            // Passes back the count that SqlHelper.RunParamedSqlReturnAffectedRowNum reports for
            // the insert.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 修改广告
        /// </summary>
        /// <param name="a">广告实体</param>
        public int EditAdvertisement(Advertisement a)
        {
            // The update overwrites every listed column with whatever the entity currently holds,
            // so fields the caller left unset replace the stored values. Languages is not in the
            // SET list, so an edit never moves a row to another language.
            builder = new StringBuilder();
            builder.Append("update MisaZo_Advertisement set ");
            builder.Append("[CatName]=@CatName,[Type]=@Type,[Width]=@Width,[Height]=@Height,[Link]=@Link,");
            builder.Append("[PicPath]=@PicPath,[SmallPicPath]=@SmallPicPath,[IsOpen]=@IsOpen,[SortingValue]=@SortingValue,[LinkText]=@LinkText,[ShowPages]=@ShowPages,[ShowMethodId]=@ShowMethodId,[StartDate]=@StartDate,[EndDate]=@EndDate,[AlterWords]=@AltWords,[FontSize]=@FontSize,[Content]=@Content,[FlashUrl]=@FlashUrl ");
            // The row is chosen only by AutoId. If no row has that id, nothing changes and the
            // call returns the count SqlHelper reports.
            builder.Append("where [AutoId]=@AutoId");
            SqlParameter[] para = { 
                                    SqlHelper.MakeInParam("@CatName",SqlDbType.NVarChar,50,a.CatName),
                                    SqlHelper.MakeInParam("@Type",SqlDbType.Int,4,a.Type),
                                    SqlHelper.MakeInParam("@Width",SqlDbType.NVarChar,50,a.Width),
                                    SqlHelper.MakeInParam("@Height",SqlDbType.NVarChar,50,a.Height),
                                    SqlHelper.MakeInParam("@Link",SqlDbType.NVarChar,100,a.Link),
                                    SqlHelper.MakeInParam("@PicPath",SqlDbType.NVarChar,100,a.PicPath),
                                    SqlHelper.MakeInParam("@SmallPicPath",SqlDbType.NVarChar,100,a.SmallPicPath),
                                    SqlHelper.MakeInParam("@IsOpen",SqlDbType.Bit,2,a.IsOpen),
                                    SqlHelper.MakeInParam("@SortingValue",SqlDbType.Int,4,a.SortingValue),
                                    SqlHelper.MakeInParam("@LinkText",SqlDbType.NVarChar,50,a.LinkText),
                                    SqlHelper.MakeInParam("@ShowPages",SqlDbType.NVarChar,200,a.ShowPages),
                                    SqlHelper.MakeInParam("@ShowMethodId",SqlDbType.Int,4,a.ShowMethodId),
                                    SqlHelper.MakeInParam("@StartDate",SqlDbType.SmallDateTime,8,a.StartDate),
                                    SqlHelper.MakeInParam("@EndDate",SqlDbType.SmallDateTime,8,a.EndDate),
                                    SqlHelper.MakeInParam("@AltWords",SqlDbType.NVarChar,50,a.AltWords),
                                    SqlHelper.MakeInParam("@FontSize",SqlDbType.NVarChar,50,a.FontSize),
                                    SqlHelper.MakeInParam("@Content",SqlDbType.NText,80000,a.Content),
                                    SqlHelper.MakeInParam("@FlashUrl",SqlDbType.VarChar,100,a.FlashUrl),
                                    SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,a.AutoId)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 删除广告
        /// </summary>
        /// <param name="a">广告实体</param>
        public int DelAdvertisement(Advertisement a)
        {
            // Only a.AutoId is read from the entity. Every other property is ignored for the
            // delete.
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_Advertisement where [AutoId]=@AutoId");
            SqlParameter[] para = { 
                                    SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,a.AutoId)
                                  };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        /// <summary>
        /// 获取广告信息
        /// </summary>
        /// <param name="AutoId">广告自动Id</param>
        /// <returns>DataSet</returns>
        public DataSet GetAdvertisement(int AutoId)
        {
            builder = new StringBuilder();
            // The language value comes from MisaZoCookie.ReadOperatorCurrLanguage rather than from
            // a parameter. An id that belongs to a row in another language gives back a DataSet
            // with no matching rows.
            builder.Append("select * from MisaZo_Advertisement where [Languages]=@Languages and [AutoId]=@AutoId");
            SqlParameter[] para = { 
                                    SqlHelper.MakeInParam("@Languages",SqlDbType.NVarChar,20,MisaZoCookie.ReadOperatorCurrLanguage()),
                                    SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
                                  };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }
        /// <summary>
        /// 广告管理/自动Id
        /// </summary>
        /// <param name="a">广告实体</param>
        /// <returns></returns>
        public DataSet GetAdvertisement(Advertisement a)
        {
            builder = new StringBuilder();
            // No condition is passed (null), so the page covers the whole table in SortingValue
            // order. Because the statement has no placeholders, it runs through RunSqlGetDataSet
            // without parameters.
            builder.Append(SqlHelper.SqlBuilder("MisaZo_Advertisement", a.ColumnList, null, a.PageSize, a.PageIndex, "[SortingValue]"));
            return SqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        #region 根据广告标题获取广告信息
        /// <summary>
        /// 根据广告标题获取广告信息
        /// </summary>
        /// <param name="catName">广告标题</param>
        public DataSet GetTopAdvertisementByCatName(string catName)
        {
            builder = new StringBuilder();
            // Only open rows with the given name are considered, and they are sorted by
            // sortingvalue descending. TOP 1 then keeps at most one row, the one with the highest
            // sort value.
            builder.Append("select  top 1 * from misazo_advertisement where isopen=1 and catname=@catname order by [sortingvalue] desc");
            SqlParameter[] para = { 
                                    SqlHelper.MakeInParam("@catname",SqlDbType.VarChar,50,catName)
                                  };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }
        #endregion
        /// <summary>
        /// 广告搜索
        /// </summary>
        /// <param name="a">广告实体</param>
        /// <returns></returns>
        public DataSet SearchAdvertisement(Advertisement a)
        {
            // groups holds the parameters in step with the condition fragments appended to
            // builder. A fragment and its parameter are always added together.
            ArrayList groups = new ArrayList();
            builder = new StringBuilder();
            // A null IsOpen leaves out the open-flag condition, so both open and closed
            // advertisements match.
            if (a.IsOpen != null)
            {
                builder.Append(" and [IsOpen] = @IsOpen");
                groups.Add(SqlHelper.MakeInParam("@IsOpen", SqlDbType.Bit, 2, a.IsOpen));
            }
            // A Type of 0 means any type, so only a nonzero type adds an equality condition.
            if (a.Type != 0)
            {
                builder.Append(" and [Type]=@Type");
                groups.Add(SqlHelper.MakeInParam("@Type", SqlDbType.Int, 4, a.Type));
            }
            // As with Type, a ShowMethodId of 0 adds no condition.
            if (a.ShowMethodId !=0)
            {
                builder.Append(" and [showmethodid]=@showmethodid");
                groups.Add(SqlHelper.MakeInParam("@showmethodid", SqlDbType.Int, 4, a.ShowMethodId));
            }
            // ShowPages must equal the stored value exactly. Null and empty both skip this filter.
            if (!string.IsNullOrEmpty(a.ShowPages))
            {
                builder.Append(" and [ShowPages]=@ShowPages");
                groups.Add(SqlHelper.MakeInParam("@ShowPages", SqlDbType.NVarChar, 200, a.ShowPages));
            }
            // Only null skips the name filter. An empty string still adds the LIKE with
            // '%'+''+'%', which matches every non-null CatName.
            if (a.CatName != null)
            {
                // The value is wrapped in % on the server side, so it is matched as a substring.
                // For example, CatName "top" matches "desktop banner".
                builder.Append(" and [CatName] like '%'+@CatName+'%'");
                groups.Add(SqlHelper.MakeInParam("@CatName", SqlDbType.NVarChar, 50, a.CatName));
            }
            // Same substring rule as CatName. Null skips it, and an empty string matches every
            // non-null LinkText.
            if (a.LinkText != null)
            {
                builder.Append(" and [LinkText] like '%'+@LinkText+'%'");
                groups.Add(SqlHelper.MakeInParam("@LinkText", SqlDbType.NVarChar, 50, a.LinkText));
            }
            // ToArray with typeof(SqlParameter) gives a typed array in the order the filters were
            // added. For example, with Type 2 and CatName "top", the array is @Type then @CatName,
            // and the fragment is " and [Type]=@Type and [CatName] like '%'+@CatName+'%'".
            SqlParameter[] para = (SqlParameter[])groups.ToArray(typeof(SqlParameter));
            sqlBuilder = new StringBuilder();
            // The fragments, each starting with " and ", are passed as the condition argument to
            // SqlHelper.SqlBuilder, together with paging and the SortingValue sort. If no filter
            // applies, an empty string is passed.
            sqlBuilder.Append(SqlHelper.SqlBuilder("MisaZo_Advertisement", a.ColumnList, builder.ToString(), a.PageSize, a.PageIndex, "[SortingValue]"));
            return SqlHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), para);
        }
    }
}
