/*
 * Reads and writes the per-language site settings kept in MisaZo_Config. Each method builds its
 * SQL text in the shared builder field, binds values as named ?-parameters made by
 * MySqlHelper.MakeInParam, and passes both to a MySqlHelper runner. Writes return the affected row
 * count and reads return a DataSet. Every statement except the unfiltered GetConfig() picks its
 * rows by the Languages column, so a language value acts as the key that callers pass between
 * these methods.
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
        /// Overwrites every settings column of the single row whose Languages matches c.Languages.
        /// Columns left unset on c are written with whatever c holds, not left unchanged. Returns
        /// the affected row count, so 0 means no settings row exists for that language.
        /// </summary>
        public int EditConfig(Config c)
        {
            // builder is an instance field shared by every method of this partial class, so each
            // method replaces it before use. One instance should not build two statements at once.
            builder = new StringBuilder();
            // The pieces appended below are joined with no separator. The trailing comma at the
            // end of each piece is what separates the last column of one piece from the first
            // column of the next.
            builder.Append("update MisaZo_Config set");
            builder.Append("[siteName]=?siteName,[title]=?title,[keywords]=?keywords,[description]=?description,");
            builder.Append("[SiteDomain]=?SiteDomain,[Address]=?Address,[Postcode]=?Postcode,[Contact]=?Contact,");
            builder.Append("[OnlineChat]=?OnlineChat,[companyName]=?companyName,[Tell]=?Tell,[Fax]=?Fax,");
            builder.Append("[Email]=?Email,");
            builder.Append("[CellPhone]=?CellPhone,[Logo]=?Logo,[UrlIconPicPath]=?UrlIconPicPath,");
            builder.Append("[InnerStatisticNum]=?InnerStatisticNum,[OuterStatisticCode]=?OuterStatisticCode,");
            builder.Append("[Notice]=?Notice,[ClientCopyRight]=?ClientCopyRight,[SitePollCode]=?SitePollCode,");
            builder.Append("[QQList]=?QQList,[MSNList]=?MSNList,[ProNameLength]=?ProNameLength,");
            builder.Append("[CategoryNameLength]=?CategoryNameLength,[ProPageSize]=?ProPageSize,");
            builder.Append("[ProRowNum]=?ProRowNum,[CatPageSize]=?CatPageSize,[CatRowNum]=?CatRowNum,");
            builder.Append("[DefaultUILanguage]=?DefaultUILanguage,[MessageBottomCharNum]=?MessageBottomCharNum,");
            builder.Append("[MessageFilteringWords]=?MessageFilteringWords,[CommentBottomCharNum]=?CommentBottomCharNum,");
            builder.Append("[CommentFilteringWords]=?CommentFilteringWords,[ShowingNewsNum]=?ShowingNewsNum,");
            // The WHERE clause ends the final piece. Every column named above is written on each
            // call, and only rows whose Languages equals ?Languages are touched. To add a setting,
            // append a column=?name pair here and a parameter with the same name to sp below.
            builder.Append("[EqualRMBValPerPoint]=?EqualRMBValPerPoint,[NewsTitleNum]=?NewsTitleNum,[BrandNameLength]=?BrandNameLength where [Languages]=?Languages");
            // The numbers are the maximum sizes passed to MakeInParam for each column. Values are
            // bound by parameter name, so their order here does not have to follow the SET list.
            MySqlParameter[] sp = {
                                        MySqlHelper.MakeInParam("?siteName",MySqlDbType.VarChar,50,c.siteName),
                                        MySqlHelper.MakeInParam("?title",MySqlDbType.VarChar,200,c.title),
                                        MySqlHelper.MakeInParam("?keywords",MySqlDbType.Text,16,c.keywords),
                                        MySqlHelper.MakeInParam("?description",MySqlDbType.Text,16,c.description),
                                        MySqlHelper.MakeInParam("?SiteDomain",MySqlDbType.VarChar,100,c.SiteDomain),
                                        MySqlHelper.MakeInParam("?Address",MySqlDbType.VarChar,100,c.Address),
                                        MySqlHelper.MakeInParam("?Postcode",MySqlDbType.VarChar,10,c.Postcode),
                                        MySqlHelper.MakeInParam("?Contact",MySqlDbType.VarChar,20,c.Contact),
                                        MySqlHelper.MakeInParam("?OnlineChat",MySqlDbType.VarChar,200,c.OnlineChat),
                                        MySqlHelper.MakeInParam("?companyName",MySqlDbType.VarChar,50,c.companyName),
                                        MySqlHelper.MakeInParam("?Tell",MySqlDbType.VarChar,20,c.Tell),
                                        MySqlHelper.MakeInParam("?Fax",MySqlDbType.VarChar,20,c.Fax),
                                        MySqlHelper.MakeInParam("?Email",MySqlDbType.VarChar,20,c.Email),
                                        MySqlHelper.MakeInParam("?CellPhone",MySqlDbType.VarChar,20,c.CellPhone),
                                        MySqlHelper.MakeInParam("?Logo",MySqlDbType.VarChar,100,c.Logo),
                                        MySqlHelper.MakeInParam("?UrlIconPicPath",MySqlDbType.VarChar,100,c.UrlIconPicPath),
                                        MySqlHelper.MakeInParam("?InnerStatisticNum",MySqlDbType.VarChar,20,c.InnerStatisticNum),
                                        MySqlHelper.MakeInParam("?OuterStatisticCode",MySqlDbType.Text,16,c.OuterStatisticCode),
                                        MySqlHelper.MakeInParam("?Notice",MySqlDbType.Text,16,c.Notice),
                                        MySqlHelper.MakeInParam("?ClientCopyRight",MySqlDbType.VarChar,50,c.ClientCopyRight),
                                        MySqlHelper.MakeInParam("?SitePollCode",MySqlDbType.VarChar,50,c.SitePollCode),
                                        MySqlHelper.MakeInParam("?QQList",MySqlDbType.VarChar,100,c.QQList),
                                        MySqlHelper.MakeInParam("?MSNList",MySqlDbType.VarChar,100,c.MSNList),
                                        MySqlHelper.MakeInParam("?ProNameLength",MySqlDbType.Int16,2,c.ProNameLength),
                                        MySqlHelper.MakeInParam("?CategoryNamelength",MySqlDbType.Int16,2,c.CategoryNameLength),
                                        MySqlHelper.MakeInParam("?ProPageSize",MySqlDbType.Int16,2,c.ProPageSize),
                                        MySqlHelper.MakeInParam("?ProRowNum",MySqlDbType.Int16,2,c.ProRowNum),
                                        MySqlHelper.MakeInParam("?CatPageSize",MySqlDbType.Int16,2,c.CatPageSize),
                                        MySqlHelper.MakeInParam("?CatRowNum",MySqlDbType.Int16,2,c.CatRowNum),
                                        MySqlHelper.MakeInParam("?DefaultUILanguage",MySqlDbType.VarChar,10,c.DefaultUILanguage),
                                        MySqlHelper.MakeInParam("?MessageBottomCharNum",MySqlDbType.Int16,2,c.MessageBottomCharNum),
                                        MySqlHelper.MakeInParam("?MessageFilteringWords",MySqlDbType.VarChar,100,c.MessageFilteringWords),
                                        MySqlHelper.MakeInParam("?CommentBottomCharNum",MySqlDbType.Int16,2,c.CommentBottomCharNum),
                                        MySqlHelper.MakeInParam("?CommentFilteringWords",MySqlDbType.VarChar,100,c.CommentFilteringWords),
                                        MySqlHelper.MakeInParam("?ShowingNewsNum",MySqlDbType.Int16,2,c.ShowingNewsNum),
                                        MySqlHelper.MakeInParam("?EqualRMBValPerPoint",MySqlDbType.Decimal,0,c.EqualRMBValPerPoint),
                                        MySqlHelper.MakeInParam("?NewsTitleNum",MySqlDbType.Int16,2,c.NewsTitleNum),
                                        MySqlHelper.MakeInParam("?BrandNameLength",MySqlDbType.Int16,2,c.BrandNameLength),
                                        MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,c.Languages)
                                  };
            // The runner executes the text with sp bound and returns the affected row count, which
            // becomes the result. For example, it returns 1 when a settings row exists for
            // c.Languages and 0 when none does.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sp);
        }
        /// <summary>
        /// Only c.Languages is read. The DataSet can be empty when no row exists for that language.
        /// </summary>
        public DataSet GetConfig(Config c)
        {
            // The same shared builder is reset here, so no text left over from an earlier
            // statement ends up in this query.
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_Config where [Languages]=?Languages");
            // The name must match the ?Languages placeholder in the text. Size 20 is the same
            // Languages size that every other statement in this class uses.
            MySqlParameter[] sp={MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,c.Languages)};
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), sp);
        }
        /// <summary>
        /// Changes only the RegistrationAgreement column of the row for Languages and leaves every
        /// other setting as it is. Returns 0 when no row has that language.
        /// </summary>
        public int EditRegistrationAgreement(string Text, string Languages)
        {
            // The builder is reset like the other methods, even though the statement is a single
            // fixed string.
            builder = new StringBuilder();
            builder.Append("update MisaZo_Config set RegistrationAgreement = ?Text where Languages=?Languages");
            // The Text parameter is declared as MySqlDbType.Text with size 16, the same
            // declaration EditConfig uses for its other long-text columns such as keywords and
            // Notice.
            MySqlParameter[] sp = {
                                      MySqlHelper.MakeInParam("?Text", MySqlDbType.Text,16, Text),
                                      MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, Languages)
                                  };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sp);
        }
        /// <summary>
        /// Returns the rows for all languages, unfiltered. To get one language, use
        /// GetConfig(Config).
        /// </summary>
        public DataSet GetConfig()
        {
            // There are no values to bind, so the plain RunSqlGetDataSet runner is used instead of
            // the parameterized one. No ORDER BY is given, so row order is left to the database.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_Config");
        }
        /// <summary>
        /// Deletes the rows whose Languages equals c.Languages and returns how many were removed,
        /// or 0 when none matched. Only c.Languages is read.
        /// </summary>
        public int DelConfig(Config c)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_Config where [Languages]=?Languages");
            // Passing a Config whose Languages matches no row deletes nothing. Nothing else in the
            // Config is used to narrow the delete.
            MySqlParameter[] sp ={MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,c.Languages)};
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sp);
        }
    }
}
