/*
 * Maps Advertisement entities onto the MisaZo_Advertisement table. Insert, update and delete
 * statements are built as text with ?-prefixed named placeholders, paired with a MySqlParameter
 * array made by MySqlHelper.MakeInParam, and run through MySqlHelper, which returns an
 * affected-row count. Reads come back as DataSets, either from a paged query that
 * MySqlHelper.SqlBuilder assembles from the entity's ColumnList, PageSize and PageIndex, or from
 * fixed selects ordered by SortingValue descending. Every method that builds SQL first replaces
 * the class's shared builder field with a fresh StringBuilder, so the statement text depends only
 * on the current call. Search always filters on three fields and adds LIKE filters only for fields
 * that are not null.
 */
using System;
using System.Text;
using System.Data;
using MySql.Data.MySqlClient;
using MisaZo.Entity;

namespace MisaZo.Data
{
    public partial class MySql
    {
        /// <summary>
        /// 添加一条广告信息
        /// </summary>
        /// <param name="a">广告实体类</param>
        /// <returns>存储记录数</returns>
        public int AddAdvertisement(Advertisement a)
        {
            // A new StringBuilder discards whatever an earlier method left in the shared field;
            // appending to the old one would join two statements into one text.
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_Advertisement([CatName],[Type],[Width],[Height],[Link],[PicPath],[SmallPicPath],[IsOpen],[SortingValue],[LinkText],[Languages],[ShowPages],[ShowMethodId],[StartDate],[EndDate],[AlterWords],[FontSize],[Content],[FlashUrl])values(");
            // The AlterWords column takes the ?AltWords placeholder, which is filled from
            // a.AltWords below; each placeholder here must match a parameter name in the array
            // exactly.
            builder.Append("?CatName,?Type,?Width,?Height,?Link,?PicPath,?SmallPicPath,?IsOpen,?SortingValue,?LinkText,?Languages,?ShowPages,?ShowMethodId,?StartDate,?EndDate,?AltWords,?FontSize,?Content,?FlashUrl)");
            // Type and IsOpen are bound as Bit, the two dates as Date and Content as Text with
            // size 65535; the remaining fields are VarChar with the sizes shown.
            MySqlParameter[] parm = { MySqlHelper.MakeInParam("?CatName", MySqlDbType.VarChar, 50, a.CatName),
                                        MySqlHelper.MakeInParam("?Type", MySqlDbType.Bit, 2, a.Type),
                                        MySqlHelper.MakeInParam("?Width", MySqlDbType.VarChar,50, a.Width),
                                        MySqlHelper.MakeInParam("?Height", MySqlDbType.VarChar, 50, a.Height),
                                        MySqlHelper.MakeInParam("?Link", MySqlDbType.VarChar,100,a.Link),
                                        MySqlHelper.MakeInParam("?PicPath", MySqlDbType.VarChar, 100, a.PicPath),
                                        MySqlHelper.MakeInParam("?SmallPicPath", MySqlDbType.VarChar,100, a.SmallPicPath),
                                        MySqlHelper.MakeInParam("?IsOpen", MySqlDbType.Bit, 2, a.IsOpen),
                                        MySqlHelper.MakeInParam("?SortingValue", MySqlDbType.Int32, 4,a.SortingValue),
                                        MySqlHelper.MakeInParam("?LinkText", MySqlDbType.VarChar,50,a.LinkText),
                                        MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar,20,a.Languages),
                                        MySqlHelper.MakeInParam("?ShowPages", MySqlDbType.VarChar,200,a.ShowPages),
                                        MySqlHelper.MakeInParam("?ShowMethodId", MySqlDbType.Int32,4,a.ShowMethodId),
                                        MySqlHelper.MakeInParam("?StartDate", MySqlDbType.Date,8,a.StartDate),
                                        MySqlHelper.MakeInParam("?EndDate", MySqlDbType.Date,8,a.EndDate),
                                        MySqlHelper.MakeInParam("?AltWords", MySqlDbType.VarChar,200,a.AltWords),
                                        MySqlHelper.MakeInParam("?FontSize", MySqlDbType.VarChar,50,a.FontSize),
                                        MySqlHelper.MakeInParam("?Content", MySqlDbType.Text,65535,a.Content),
                                        MySqlHelper.MakeInParam("?FlashUrl", MySqlDbType.VarChar,100,a.FlashUrl)
                                    };
            // The affected-row count is returned unchanged, so 1 means one row was stored.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }

        /// <summary>
        /// 编辑一条广告信息
        /// </summary>
        /// <param name="a">广告实体类</param>
        /// <returns>更新记录数</returns>
        public int EditAdvertisement(Advertisement a)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_Advertisement set ");
            // Languages is not in the SET list, so an edit keeps the row's stored language. The
            // row is chosen by AutoId alone; if no row has that AutoId, nothing changes and 0 is
            // returned.
            builder.Append("[CatName]=?CatName,[Type]=?Type,[Width]=?Width,[Height]=?Height,[Link]=?Link,[PicPath]=?PicPath,[SmallPicPath]=?SmallPicPath,[IsOpen]=?IsOpen,[SortingValue]=?SortingValue,[LinkText]=?LinkText,[ShowPages]=?ShowPages,[ShowMethodId]=?ShowMethodId,[StartDate]=?StartDate,[EndDate]=?EndDate,[AlterWords]=?AltWords,[FontSize]=?FontSize,[Content]=?Content,[FlashUrl]=?FlashUrl where [AutoId]=?AutoId");
            // Same bindings as AddAdvertisement without Languages, plus ?AutoId as Int32 for the
            // WHERE clause.
            MySqlParameter[] parm = { MySqlHelper.MakeInParam("?CatName", MySqlDbType.VarChar, 50, a.CatName),
                                        MySqlHelper.MakeInParam("?Type", MySqlDbType.Bit, 2, a.Type),
                                        MySqlHelper.MakeInParam("?Width", MySqlDbType.VarChar, 50, a.Width),
                                        MySqlHelper.MakeInParam("?Height", MySqlDbType.VarChar, 50, a.Height),
                                        MySqlHelper.MakeInParam("?Link", MySqlDbType.VarChar,100,a.Link),
                                        MySqlHelper.MakeInParam("?PicPath", MySqlDbType.VarChar,100,a.PicPath),
                                        MySqlHelper.MakeInParam("?SmallPicPath", MySqlDbType.VarChar, 100, a.SmallPicPath),
                                        MySqlHelper.MakeInParam("?IsOpen", MySqlDbType.Bit,2,a.IsOpen),
                                        MySqlHelper.MakeInParam("?SortingValue", MySqlDbType.Int32,4,a.SortingValue),
                                        MySqlHelper.MakeInParam("?LinkText", MySqlDbType.VarChar,50,a.LinkText),
                                        MySqlHelper.MakeInParam("?ShowPages", MySqlDbType.VarChar,200,a.ShowPages),
                                        MySqlHelper.MakeInParam("?ShowMethodId", MySqlDbType.Int32,4,a.ShowMethodId),
                                        MySqlHelper.MakeInParam("?StartDate", MySqlDbType.Date,8,a.StartDate),
                                        MySqlHelper.MakeInParam("?EndDate", MySqlDbType.Date,8,a.EndDate),
                                        MySqlHelper.MakeInParam("?AltWords", MySqlDbType.VarChar,200,a.AltWords),
                                        MySqlHelper.MakeInParam("?FontSize", MySqlDbType.VarChar,50,a.FontSize),
                                        MySqlHelper.MakeInParam("?Content", MySqlDbType.Text,65535,a.Content),
                                        MySqlHelper.MakeInParam("?FlashUrl", MySqlDbType.VarChar,100,a.FlashUrl),
                                        MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32,4,a.AutoId)
                                    };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }

        /// <summary>
        /// 删除一条广告信息
        /// </summary>
        /// <param name="a">广告实体类</param>
        /// <returns>删除记录数</returns>
        public int DelAdvertisement(Advertisement a)
        {
            builder = new StringBuilder();
            // Only a.AutoId is read from the entity; every other field is ignored.
            builder.Append("delete from MisaZo_Advertisement where [AutoId]=?AutoId");
            MySqlParameter[] parm = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32,4,a.AutoId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parm);
        }

        /// <summary>
        /// 得到一条广告信息
        /// </summary>
        /// <param name="a">广告实体类</param>
        /// <returns>记录集</returns>
        public DataSet GetAdvertisement(Advertisement a)
        {
            // The condition argument is null, so the page is drawn from the whole table;
            // SqlBuilder receives the column list, page size, page index and [SortingValue] as the
            // sort column, and its SQL runs without parameters.
            return MySqlHelper.RunSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_Advertisement", a.ColumnList, null, a.PageSize, a.PageIndex, "[SortingValue]"));
        }

        /// <summary>
        /// 得到所有根据语言广告信息
        /// </summary>
        /// <param name="Languages">语言类型标识</param>
        /// <returns>记录集</returns>
        public DataSet GetAdvertisement(string Languages)
        {
            builder = new StringBuilder();
            // Unlike the paged overload, this returns every column of every row in the given
            // language, highest SortingValue first.
            builder.Append("select * from MisaZo_Advertisement where [Languages]=?Languages order by [SortingValue] desc");
            MySqlParameter[] parm = { MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, Languages) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parm);
        }

        /// <summary>
        /// 得到所有广告信息
        /// </summary>
        /// <returns>记录集</returns>
        public DataSet GetAdvertisement()
        {
            // Unfiltered and unpaged: the whole table, highest SortingValue first.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_Advertisement order by [SortingValue] desc");
        }

        /// <summary>
        /// 得到所有广告信息
        /// </summary>
        /// <param name="a">广告实体类</param>
        /// <returns>记录集</returns>
        public DataSet SearchAdvertisement(Advertisement a)
        {
            builder = new StringBuilder();
            // Languages, IsOpen and Type are always filtered, so the entity must carry the
            // intended values for all three; the selected columns are a.ColumnList written
            // straight into the text.
            builder.Append("select " + a.ColumnList + " from MisaZo_Advertisement where [Languages]=?Languages and [IsOpen] = ?IsOpen and [Type]=?Type");
            // An ArrayList is used because the parameter count varies: three fixed filters plus
            // one for each optional filter that applies.
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            al.Add(MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, a.Languages));
            al.Add(MySqlHelper.MakeInParam("?IsOpen", MySqlDbType.Bit, 2, a.IsOpen));
            al.Add(MySqlHelper.MakeInParam("?Type", MySqlDbType.Bit, 2, a.Type));
            // A non-null CatName adds a contains-match, because concat('%',?CatName,'%') wraps the
            // value in wildcards; for example, "ban" matches "Top banner". A null CatName adds no
            // name filter.
            if (a.CatName != null)//标题 -类型名称
            {
                builder.Append(" and [CatName] like concat('%',?CatName,'%')");
                al.Add(MySqlHelper.MakeInParam("?CatName", MySqlDbType.VarChar,50,a.CatName));
            }
            // LinkText follows the same rule; when both are set, a row must match both, since the
            // clauses are joined with and.
            if (a.LinkText != null)//标题 -名称
            {
                builder.Append(" and [LinkText] like concat('%',?LinkText,'%')");
                al.Add(MySqlHelper.MakeInParam("?LinkText", MySqlDbType.VarChar, 50, a.LinkText));
            }

            // ToArray with the element type yields a typed MySqlParameter[], in the order the
            // clauses were appended.
            MySqlParameter[] parm = (MySqlParameter[])al.ToArray(typeof(MySqlParameter));
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), parm);
        }
    }
}
