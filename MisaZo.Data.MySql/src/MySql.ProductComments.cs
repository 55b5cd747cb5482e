/*
 * Turns MisaZo entity objects into parameterised MySQL statements for picture watermark settings,
 * product comments, per-language product initial data and promotion messages, and runs them
 * through MySqlHelper. Write methods bind entity properties to ?-named placeholders with
 * MySqlHelper.MakeInParam and return the int that RunParamedSqlReturnAffectedRowNum yields, and
 * read methods return a DataSet. Methods that build SQL text replace the shared builder field with
 * a new StringBuilder before appending, so no text carries over between calls. Watermark and
 * initial-data rows are picked by their Languages value, and comments and promotion messages by
 * AutoId. SearchProComment alone assembles its WHERE clause step by step, and it passes the
 * caller's column list through CheckColumnList before splicing it into the text.
 */
using System;
using System.Collections;
using System.Data;
using MySql.Data.MySqlClient;

using System.Text;
using System.Text.RegularExpressions;

namespace MisaZo.Data
{
   public partial class MySql
    {
        #region 水印信息

        /// <summary>
        /// 水印配置操作
        /// </summary>
        /// <param name="pwm">水印实体信息</param>
        /// <returns></returns>
        public int EditPicWaterMark(Entity.PicWaterMark pwm)
        {
            // Only the row of the given language is written; each language keeps its own settings.
            builder = new StringBuilder();
            builder.Append("update MisaZo_PicWaterMark Set [PicPath]=?PicPath,[TextInfo]=?TextInfo,");
            builder.Append("[Isblod]=?IsBlod,[WaterMarkColor]=?WaterMarkColor,[FontFamily]=?FontFamily,[FontSize]=?FontSize,[ShadowColor]=?ShadowColor,");
            // Languages appears only in the WHERE clause, so this update never changes which
            // language a settings row belongs to.
            builder.Append("[ShowLocation]=?ShowLocation,[Transparency]=?Transparency,[MarkType]=?MarkType where Languages=?Languages");
            // Each placeholder in the SQL text is bound by name from this array. IsBlod and
            // MarkType go in as Bit values, Transparency as Decimal, and the rest as VarChar with
            // the lengths given here, such as 100 for PicPath and 50 for TextInfo.
            MySqlParameter[] para ={MySqlHelper.MakeInParam("?PicPath", MySqlDbType.VarChar, 100, pwm.PicPath),
                                    MySqlHelper.MakeInParam("?TextInfo", MySqlDbType.VarChar, 50, pwm.TextInfo), 
                                    MySqlHelper.MakeInParam("?IsBlod",MySqlDbType.Bit,2,pwm.IsBlod),
                                    MySqlHelper.MakeInParam("?WatermarkColor",MySqlDbType.VarChar,20,pwm.WaterMarkColor), 
                                    MySqlHelper.MakeInParam("?FontFamily", MySqlDbType.VarChar, 50, pwm.FontFamily),
                                    MySqlHelper.MakeInParam("?FontSize", MySqlDbType.VarChar, 20, pwm.FontSize), 
                                    MySqlHelper.MakeInParam("?ShadowColor", MySqlDbType.VarChar, 20, pwm.ShadowColor),
                                    MySqlHelper.MakeInParam("?ShowLocation", MySqlDbType.VarChar, 20, pwm.ShowLocation),
                                    MySqlHelper.MakeInParam("?Transparency", MySqlDbType.Decimal, 9, pwm.Transparency),
                                    MySqlHelper.MakeInParam("?MarkType", MySqlDbType.Bit, 2, pwm.MarkType),
                                    MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, pwm.Languages)};

            // Returns the number of rows changed. 0 means the language had no row.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);

        }

       


        /// <summary>
        /// 获取水印实体
        /// </summary>
        /// <returns></returns>
        public DataSet GetPicWaterMark()
        {
            // Returns the watermark rows of every language, with no filter and no parameters.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_PicWaterMark");
        }

        /// <summary>
        /// 获取水印实体
        /// </summary>
        /// <returns></returns>
        public DataSet GetPicWaterMark(Entity.PicWaterMark pwm)
        {
            builder = new StringBuilder();
            // limit 1 caps the result at one row. With no order by, if several rows share the
            // language, the server decides which one comes back.
            builder.Append("Select * from MisaZo_PicWaterMark where [Languages]=?Languages limit 1");
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, pwm.Languages) };
            // An unknown language yields no row rather than falling back to another language's
            // settings.
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }
        #endregion

        #region 产品评论


        /// <summary>
        /// 添加产品评论
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        public int AddProComment(Entity.ProComment pc)
        {
            builder = new StringBuilder();
            // The 15 columns here and the 15 placeholders on the next line are in the same order.
            // Adding a column means extending both lists and adding a matching MakeInParam entry.
            // AutoId is not written here.
            builder.Append("insert into MisaZo_ProComment([ProId],[Title],[Content],[IsChecked],[AddingTime],[IsShielded],[ShieldReason],[IsReplied],[ReplyingContent],[ReplyingTime],[ReplierName],[Ip],[Languages],[Email],[MemberId])values(");
            builder.Append("?ProId,?Title,?Content,?IsChecked,?AddingTime,?IsShielded,?ShieldReason,?IsReplied,?ReplyingContent,?ReplyingTime,?ReplierName,?Ip,?Languages,?Email,?MemberId)");
            // AddingTime is bound to DateTime.Now at the moment of the call, so whatever
            // pc.AddingTime holds is ignored. ReplyingTime and the IsChecked, IsShielded and
            // IsReplied flags are taken from pc as given, so a new comment is stored with whatever
            // state the entity carries.
            MySqlParameter[] para ={MySqlHelper.MakeInParam("?ProId", MySqlDbType.Int32, 4, pc.ProId), 
                                    MySqlHelper.MakeInParam("?Title", MySqlDbType.VarChar, 50, pc.Title),
                                    MySqlHelper.MakeInParam("?Content",MySqlDbType.VarChar,1500,pc.Content), 
                                    MySqlHelper.MakeInParam("?IsChecked", MySqlDbType.Bit, 2, pc.IsChecked), 
                                    MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,4,DateTime.Now),
                                    MySqlHelper.MakeInParam("?IsShielded", MySqlDbType.Bit, 2, pc.IsShielded),
                                    MySqlHelper.MakeInParam("?ShieldReason", MySqlDbType.VarChar, 50, pc.ShieldReason),
                                    MySqlHelper.MakeInParam("?IsReplied", MySqlDbType.Bit, 2, pc.IsReplied),
                                    MySqlHelper.MakeInParam("?ReplyingContent",MySqlDbType.VarChar,1500,pc.ReplyingContent),
                                    MySqlHelper.MakeInParam("?ReplyingTime",MySqlDbType.Date,4,pc.ReplyingTime), 
                                    MySqlHelper.MakeInParam("?ReplierName",MySqlDbType.VarChar,50,pc.ReplierName), 
                                    MySqlHelper.MakeInParam("?Ip",MySqlDbType.VarChar,20,pc.Ip),
                                    MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,pc.Languages),
                                    MySqlHelper.MakeInParam("?Email",MySqlDbType.VarChar,100,pc.Email), 
                                    MySqlHelper.MakeInParam("?MemberId",MySqlDbType.VarChar,50,pc.MemberId)
            };
            // The int is passed straight to the caller. No generated AutoId is read back, so a
            // caller that needs the new id has to query for it.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// 编辑产品评论
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        public int EditProComment(Entity.ProComment pc)
        {
            builder = new StringBuilder();
            // The row is picked by AutoId alone. ProId, AddingTime, ReplyingTime, Ip, Languages
            // and MemberId are not in the SET list, so an edit keeps the comment's product,
            // member, language and times, even when IsReplied is set. The ?SheildReason
            // placeholder is bound below under the same spelling; renaming one side means renaming
            // the other.
            builder.Append("update MisaZo_ProComment set [Title]=?Title,[Content]=?Content,[IsChecked]=?IsChecked,[IsShielded]=?IsShielded,[ShieldReason]=?SheildReason,[IsReplied]=?IsReplied,[ReplyingContent]=?ReplyingContent,[ReplierName]=?ReplierName,[Email]=?Email where [AutoId]=?AutoId");

            // Ten parameters: nine SET values, plus AutoId for the WHERE clause.
            MySqlParameter[] para ={  MySqlHelper.MakeInParam("?Title", MySqlDbType.VarChar, 50, pc.Title),
                                      MySqlHelper.MakeInParam("?Content", MySqlDbType.VarChar, 1500, pc.Content),
                                      MySqlHelper.MakeInParam("?IsChecked", MySqlDbType.Bit, 2, pc.IsChecked), 
                                      MySqlHelper.MakeInParam("?IsShielded", MySqlDbType.Bit, 2, pc.IsShielded),
                                      MySqlHelper.MakeInParam("?SheildReason", MySqlDbType.VarChar, 50, pc.ShieldReason),
                                      MySqlHelper.MakeInParam("?IsReplied", MySqlDbType.Bit, 2, pc.IsReplied),
                                      MySqlHelper.MakeInParam("?ReplyingContent", MySqlDbType.VarChar, 1500,pc.ReplyingContent), 
                                      MySqlHelper.MakeInParam("?ReplierName", MySqlDbType.VarChar, 50, pc.ReplierName),
                                      MySqlHelper.MakeInParam("?Email", MySqlDbType.VarChar, 100, pc.Email), 
                                      MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,pc.AutoId)
            };
            // If no row has this AutoId, the update matches nothing and nothing changes.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// 删除产品评论
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        public int DelProComment(Entity.ProComment pc)
        {
            builder = new StringBuilder();
            // Only pc.AutoId is read, so a ProComment with just AutoId set is enough to delete.
            builder.Append("delete from MisaZo_ProComment where [AutoId]=?AutoId");
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, pc.AutoId) };
            // An AutoId with no matching row removes nothing.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// 获取指定产品评论
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        public DataSet GetProComment(Entity.ProComment pc)
        {
            // The whole statement comes from MySqlHelper.SqlBuilder, which gets the table name,
            // pc.ColumnList, a null fourth argument, and pc.PageSize, pc.PageIndex and
            // pc.SortingName. No parameters are bound, and the column list does not go through
            // CheckColumnList here.
            return MySqlHelper.RunSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_ProComment", pc.ColumnList, null, pc.PageSize, pc.PageIndex, pc.SortingName));
        }

        /// <summary>
        /// 获取指定产品的评论内容
        /// </summary>
        /// <param name="Language"></param>
        /// <param name="MemberId"></param>
        /// <returns></returns>
        public DataSet GetProComment(string Language, String MemberId)
        {
            builder = new StringBuilder();
            // Both conditions must hold. A member's comments in this language are returned, and
            // the same member's comments in other languages are left out.
            builder.Append("select * from MisaZo_ProComment where [Languages]=?Languages and [MemberId]=?MemberId");
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, Language), MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 100, MemberId) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// Returns all comments in one language, highest AutoId first; for example, rows with
        /// AutoId 3, 9 and 5 come back as 9, 5, 3. The plain string parameter is what separates
        /// this overload from the ProComment and Product ones at compile time.
        /// </summary>
        public DataSet GetProComment(string Languages)
        {
            builder = new StringBuilder();
            builder.Append("select * from MisaZo_ProComment where [Languages] = ?Languages  order by [AutoId] desc");
            MySqlParameter[] para ={
                                       MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, Languages)
                                  
                                   };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// 根据指定产品获取评论信息
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public DataSet GetProComment(Entity.Product p)
        {
            // The product's AutoId is matched against the comment's ProId column, so the Product
            // entity needs only AutoId set.
            builder = new StringBuilder();
            // Newest first by AddingTime; comments with equal AddingTime come back in no set
            // order.
            builder.Append("Select * from  MisaZo_ProComment where [ProId]=?proId order by [AddingTime] desc");
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?proId", MySqlDbType.Int32, 4, p.AutoId) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);

        }

        /// <summary>
        /// 获取产品评论
        /// </summary>
        /// <returns></returns>
        public DataSet GetProComment()
        {
            // All comments in every language, highest AutoId first, unfiltered and unpaged.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_ProComment order by [AutoId] desc");
        }

        /// <summary>
        /// 搜索产品评论
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        public DataSet SearchProComment(Entity.ProComment pc)
        {
            builder = new StringBuilder();
            ArrayList arr = new ArrayList();
            // CheckColumnList runs before anything else, so a rejected column list throws
            // ArgumentException and no query is sent. Languages is always filtered. Every
            // condition below is added only when its property differs from its "not set" marker.
            builder.Append("select " + CheckColumnList(pc.ColumnList) + " from MisaZo_ProComment where [Languages]=?Languages");
            // Parameters are gathered in an ArrayList because how many there are depends on which
            // filters apply.
            arr.Add(MySqlHelper.MakeInParam("@Languages", MySqlDbType.VarChar, 20, pc.Languages));
            // A ProId of 0 means no product filter. Any other value restricts the result to
            // exactly that ProId.
            if (pc.ProId != 0)
            {
                builder.Append(" and [ProId]=?ProId");
                arr.Add(MySqlHelper.MakeInParam("?ProId", MySqlDbType.Int32, 4, pc.ProId));
            }
            // Only the exact empty string skips this filter; any other Title value, null included,
            // adds the condition.
            if (pc.Title != "")
            {
                // concat wraps the value in % on both sides, so the Title "ship" matches "Fast
                // shipping" as a substring. The value is bound as a parameter, not written into
                // the text.
                builder.Append(" and [Title] like concat('%',?Title,'%')");
                arr.Add(MySqlHelper.MakeInParam("?Title", MySqlDbType.VarChar, 50, pc.Title));
            }
            // Content is filtered the same way as Title: the empty string skips the filter, and
            // any other value is matched as a substring.
            if (pc.Content != "")
            {
                builder.Append(" and [Content] like concat('%',?Content,'%')");
                arr.Add(MySqlHelper.MakeInParam("?Content", MySqlDbType.VarChar, 50, pc.Content));
            }
            // The IsChecked and IsShielded filters apply whenever the property is not null.
            if (pc.IsChecked != null)
            {
                builder.Append(" and [IsChecked]=?IsChecked");
                arr.Add(MySqlHelper.MakeInParam("?IsChecked", MySqlDbType.Bit, 2, pc.IsChecked));
            }
            if (pc.IsShielded != null)
            {
                // The placeholder here is ?IsShield, matching the parameter name on the next line
                // rather than the column name.
                builder.Append(" and [IsShielded]=?IsShield");
                arr.Add(MySqlHelper.MakeInParam("?IsShield", MySqlDbType.Bit, 2, pc.IsShielded));
            }
            // DateTime.MinValue is the "not set" marker. Any other value keeps only rows whose
            // AddingTime equals it exactly.
            if (!pc.AddingTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [AddingTime]=?AddingTime");
                arr.Add(MySqlHelper.MakeInParam("?AddingTime", MySqlDbType.Date, 8, pc.AddingTime));
            }
            // ReplyingContent is matched as a substring, like Title and Content.
            if (pc.ReplyingContent != "")
            {
                builder.Append(" and [ReplyingContent] like concat('%',?ReplyingContent,'%')");
                arr.Add(MySqlHelper.MakeInParam("?ReplyingContent", MySqlDbType.VarChar, 50, pc.ReplyingContent));
            }
            // ToArray(typeof(MySqlParameter)) builds an array typed for the cast and throws if an
            // element is not a MySqlParameter. For example, if ProId is 7, Title is "ok", both
            // text filters are "", both flags are null and AddingTime is MinValue, the array holds
            // Languages, ProId and Title in that order. The SQL then ends with "and [ProId]=?ProId
            // and [Title] like concat('%',?Title,'%')".
            MySqlParameter[] para = (MySqlParameter[])arr.ToArray(typeof(MySqlParameter));
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        /// <summary>
        /// Accepts a comma-separated list in which each item is either * or a name. A name may be
        /// dotted (table.column) and may be followed by "as alias". Each part is a bare \w word, a
        /// [bracketed] word or a `backticked` word. Spaces are allowed around commas and at both
        /// ends, and IgnoreCase lets AS be written in any case. "[AutoId], c.Title as t" matches;
        /// "AutoId;" and "max(AutoId)" do not.
        /// </summary>
        private static readonly Regex ColumnListPattern = new Regex(
            @"^\s*(?:\*|(?:\[\w+\]|`\w+`|\w+)(?:\.(?:\[\w+\]|`\w+`|\w+))*(?:\s+as\s+(?:\[\w+\]|`\w+`|\w+))?)(?:\s*,\s*(?:\*|(?:\[\w+\]|`\w+`|\w+)(?:\.(?:\[\w+\]|`\w+`|\w+))*(?:\s+as\s+(?:\[\w+\]|`\w+`|\w+))?))*\s*$",
            RegexOptions.IgnoreCase);

        /// <summary>
        /// Returns the caller's string unchanged when it passes, so the exact text is spliced into
        /// SQL; nothing is rewritten or quoted.
        /// </summary>
        private static string CheckColumnList(string columnList)
        {
            // Null throws at once. The literal "count(*)" passes by exact, case-sensitive
            // comparison because the pattern has no room for function calls, so "COUNT(*)" and
            // "count( * )" are rejected. An empty or all-space string fails the pattern, which
            // needs at least one item.
            if (columnList == null || (columnList != "count(*)" && !ColumnListPattern.IsMatch(columnList)))
            {
                // The second argument becomes the exception's ParamName.
                throw new ArgumentException("Invalid column list.", "columnList");
            }
            return columnList;
        }

        #endregion

        #region 产品初始化


        /// <summary>
        /// 添加商品初始化数据
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public int AddProInitialData(MisaZo.Entity.ProInitialData pid)
        {
            this.builder = new System.Text.StringBuilder();
            // Inserts 17 columns, and the VALUES placeholders below follow the same order. One row
            // holds one language's default product settings.
            this.builder.Append("INSERT INTO MisaZo_ProInitialData ( ");
            this.builder.Append("[BuyNumber] ,[ShowBuyNumber] ,[ClickNumber] ,[ShowClickNumber] ,");
            this.builder.Append("[DonatePoint] ,[IsDonatePoint] ,[DeductPoint] ,[IsDeductPoint] ,");
            this.builder.Append("[StockAlertNum] ,[PricesCalculationType] ,[MarketPrice] ,");
            this.builder.Append("[ShowSelfPrice] ,[ShowMarketPrice] ,[ShowProAmount] ,");
            this.builder.Append("[ShowProWeight] ,[ShowProPoint] ,[Languages] ) ");
            this.builder.Append("VALUES (?BuyNumber,?ShowBuyNumber,?ClickNumber,?ShowClickNumber,?DonatePoint,?IsDonatePoint,?DeductPoint,?IsDeductPoint,?StockAlertNum,?PricesCalculationType,?MarketPrice,?ShowSelfPrice,?ShowMarketPrice,?ShowProAmount,?ShowProWeight,?ShowProPoint,?Languages)");
            // Each MakeInParam name must match a placeholder above. PricesCalculationType is bound
            // as Bit, and MarketPrice as Decimal.
            MySqlParameter[] para ={

                                     MySqlHelper.MakeInParam("?BuyNumber", MySqlDbType.Int32, 4, pid.BuyNumber),
                                      MySqlHelper.MakeInParam("?ShowBuyNumber", MySqlDbType.Bit, 2, pid.ShowBuyNumber),
                                       MySqlHelper.MakeInParam("?ClickNumber", MySqlDbType.Int32, 4, pid.ClickNumber),
                                  MySqlHelper.MakeInParam("?ShowClickNumber", MySqlDbType.Bit, 2, pid.ShowClickNumber),
                                   MySqlHelper.MakeInParam("?DonatePoint", MySqlDbType.Int32, 4, pid.DonatePoint),
                                  MySqlHelper.MakeInParam("?IsDonatePoint", MySqlDbType.Bit, 2, pid.IsDonatePoint),
                                  MySqlHelper.MakeInParam("?DeductPoint", MySqlDbType.Int32, 4, pid.DeductPoint),
                                 MySqlHelper.MakeInParam("?IsDeductPoint", MySqlDbType.Bit, 2, pid.IsDeductPoint),
                                  MySqlHelper.MakeInParam("?StockAlertNum", MySqlDbType.Int32, 4, pid.StockAlertNum),
                                  MySqlHelper.MakeInParam("?PricesCalculationType", MySqlDbType.Bit, 2, pid.PricesCalculationType),
                                  MySqlHelper.MakeInParam("?MarketPrice", MySqlDbType.Decimal, 9, pid.MarketPrice),
                                  MySqlHelper.MakeInParam("?ShowSelfPrice", MySqlDbType.Bit, 2, pid.ShowSelfPrice),
                                  MySqlHelper.MakeInParam("?ShowMarketPrice", MySqlDbType.Bit, 2, pid.ShowMarketPrice),
                                  MySqlHelper.MakeInParam("?ShowProAmount", MySqlDbType.Bit, 2, pid.ShowProAmount),
                                  MySqlHelper.MakeInParam("?ShowProWeight", MySqlDbType.Bit, 2, pid.ShowProWeight),
                                  MySqlHelper.MakeInParam("?ShowProPoint", MySqlDbType.Bit, 2, pid.ShowProPoint),
                                  MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, pid.Languages)
                                  
                                  
                                  
                                  };
               
            // Nothing in this method checks whether a row for pid.Languages already exists. If the
            // table accepts a second row for the same language, later edits and deletes keyed by
            // Languages act on both rows.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }



        /// <summary>
        /// 编辑商品初始化数据
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public int EditProInitialData(MisaZo.Entity.ProInitialData pid)
        {
            this.builder = new System.Text.StringBuilder();
            // All 16 setting columns are overwritten from pid, so a caller should load the current
            // values and change only what it means to change. Every row with the given language
            // receives the same values.
            this.builder.Append("UPDATE MisaZo_ProInitialData set ");
            this.builder.Append("[BuyNumber] =?BuyNumber,[ShowBuyNumber] =?ShowBuyNumber,[ClickNumber] =?ClickNumber,");
            this.builder.Append("[ShowClickNumber] =?ShowClickNumber,[DonatePoint] =?DonatePoint,[IsDonatePoint] =?IsDonatePoint,");
            this.builder.Append("[DeductPoint] =?DeductPoint,[IsDeductPoint] =?IsDeductPoint,[StockAlertNum] =?StockAlertNum,");
            this.builder.Append("[PricesCalculationType] =?PricesCalculationType,[MarketPrice] =?MarketPrice,[ShowSelfPrice] =?ShowSelfPrice,");
            this.builder.Append("[ShowMarketPrice] =?ShowMarketPrice,[ShowProAmount] =?ShowProAmount,[ShowProWeight] =?ShowProWeight,");
            this.builder.Append("[ShowProPoint] =?ShowProPoint WHERE [Languages]=?Languages");
            MySqlParameter[] para ={
                                     MySqlHelper.MakeInParam("?BuyNumber", MySqlDbType.Int32, 4, pid.BuyNumber),
                                      MySqlHelper.MakeInParam("?ShowBuyNumber", MySqlDbType.Bit, 2, pid.ShowBuyNumber),
                                       MySqlHelper.MakeInParam("?ClickNumber", MySqlDbType.Int32, 4, pid.ClickNumber),
                                  MySqlHelper.MakeInParam("?ShowClickNumber", MySqlDbType.Bit, 2, pid.ShowClickNumber),
                                   MySqlHelper.MakeInParam("?DonatePoint", MySqlDbType.Int32, 4, pid.DonatePoint),
                                  MySqlHelper.MakeInParam("?IsDonatePoint", MySqlDbType.Bit, 2, pid.IsDonatePoint),
                                  MySqlHelper.MakeInParam("?DeductPoint", MySqlDbType.Int32, 4, pid.DeductPoint),
                                 MySqlHelper.MakeInParam("?IsDeductPoint", MySqlDbType.Bit, 2, pid.IsDeductPoint),
                                  MySqlHelper.MakeInParam("?StockAlertNum", MySqlDbType.Int32, 4, pid.StockAlertNum),
                                  MySqlHelper.MakeInParam("?PricesCalculationType", MySqlDbType.Bit, 2, pid.PricesCalculationType),
                                  MySqlHelper.MakeInParam("?MarketPrice", MySqlDbType.Decimal, 9, pid.MarketPrice),
                                  MySqlHelper.MakeInParam("?ShowSelfPrice", MySqlDbType.Bit, 2, pid.ShowSelfPrice),
                                  MySqlHelper.MakeInParam("?ShowMarketPrice", MySqlDbType.Bit, 2, pid.ShowMarketPrice),
                                  MySqlHelper.MakeInParam("?ShowProAmount", MySqlDbType.Bit, 2, pid.ShowProAmount),
                                  MySqlHelper.MakeInParam("?ShowProWeight", MySqlDbType.Bit, 2, pid.ShowProWeight),
                                  MySqlHelper.MakeInParam("?ShowProPoint", MySqlDbType.Bit, 2, pid.ShowProPoint),
                                  MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, pid.Languages)
                                  
                                  
                                  
                                  };

            // An unknown language updates nothing.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }

        /// <summary>
        /// 获取初始化数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetProInitialData()
        {
            // Returns the settings rows of all languages.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_ProInitialData");
        }

        /// <summary>
        /// 获取指定的初始化数据
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public DataSet GetProInitialData(MisaZo.Entity.ProInitialData pid)
        {
            this.builder = new System.Text.StringBuilder();
            // Filters by language only, so the result holds every row stored for that language.
            builder.Append("Select * From MisaZo_ProInitialData where Languages=?Languages");
            MySqlParameter[] para ={
                                   MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20,pid.Languages )
                                  
                                  
                                  
                                  };
            return MySqlHelper.RunParamedSqlGetDataSet(this.builder.ToString(), para);
        }

        /// <summary>
        /// Deletes by language, removing every initial-data row for pid.Languages at once. Other
        /// properties of pid are ignored.
        /// </summary>
        public int DelProInitialData(MisaZo.Entity.ProInitialData pid)
        {
            this.builder = new System.Text.StringBuilder();
            builder.Append("Delete From MisaZo_ProInitialData Where Languages=?Languages");
            MySqlParameter[] para ={
                                   MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20,pid.Languages )
                                  
                                  
                                  
                                  };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(this.builder.ToString(), para);
        }
        #endregion

        #region 促销信息

        #region 新增


        /// <summary>
        /// 新增促销信息
        /// </summary>
        /// <param name="pm"></param>
        /// <returns></returns>
        public int AddPromotionMessage(Entity.PromotionMessage pm)
        {
            builder = new StringBuilder();
            // Writes seven columns; AutoId and AlteringTime are not set here.
            builder.Append("insert into MisaZo_PromotionMessage([Title],[Content],[AddingTime],[IsPublished],[Remarks],[SortingValue],[Languages])values(?Title,?Content,?AddingTime,?IsPublished,?Remarks,?SortingValue,?Languages)");
            // AddingTime comes from DateTime.Now, not from pm, so the stored creation time is the
            // moment of the call.
            MySqlParameter[] para ={
                                      MySqlHelper.MakeInParam("?Title", MySqlDbType.VarChar, 100, pm.Title),
                                         MySqlHelper.MakeInParam("?Content", MySqlDbType.VarChar, 4000, pm.Content),
                                            MySqlHelper.MakeInParam("?AddingTime", MySqlDbType.Date, 4, DateTime.Now),
                                               MySqlHelper.MakeInParam("?IsPublished", MySqlDbType.Bit, 2, pm.IsPublished),
                                                   MySqlHelper.MakeInParam("?Remarks", MySqlDbType.VarChar, 200, pm.Remarks),
                                                      MySqlHelper.MakeInParam("?SortingValue", MySqlDbType.Int32, 4, pm.SortingValue),
                                                      MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, pm.Languages)
                                  };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }


        #endregion

        #region 修改


        /// <summary>
        /// 编辑促销信息
        /// </summary>
        /// <param name="pm"></param>
        /// <returns></returns>
        public int EditPromotionMessage(Entity.PromotionMessage pm)
        {
            builder = new StringBuilder();
            // The row is keyed by AutoId. Languages and AddingTime are not in the SET list, so an
            // edit never moves a message to another language or changes its creation time.
            // AlteringTime is set to the call time.
            builder.Append("update MisaZo_PromotionMessage set [Title]=?Title,[Content]=?Content,[AlteringTime]=?AlteringTime,[IsPublished]=?IsPublished,[Remarks]=?Remarks,[SortingValue]=?SortingValue where [AutoId]=?AutoId");
            MySqlParameter[] para ={
                                       MySqlHelper.MakeInParam("?Title", MySqlDbType.VarChar, 100, pm.Title),
                                         MySqlHelper.MakeInParam("?Content", MySqlDbType.VarChar, 4000, pm.Content),
                                            MySqlHelper.MakeInParam("?AlteringTime", MySqlDbType.Date, 4, DateTime.Now),
                                               MySqlHelper.MakeInParam("?IsPublished", MySqlDbType.Bit, 2, pm.IsPublished),
                                                   MySqlHelper.MakeInParam("?Remarks", MySqlDbType.VarChar, 200, pm.Remarks),
                                                      MySqlHelper.MakeInParam("?SortingValue", MySqlDbType.Int32, 4, pm.SortingValue),
                                                      MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, pm.AutoId)
                                  };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion

        #region 删除


        /// <summary>
        /// 删除促销信息
        /// </summary>
        /// <param name="pm"></param>
        /// <returns></returns>
        public int DelPromotionMessage(Entity.PromotionMessage pm)
        {
            builder = new StringBuilder();
            // Only pm.AutoId is read, and an id with no matching row removes nothing.
            builder.Append("delete from MisaZo_PromotionMessage where [AutoId]=?AutoId");
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, pm.AutoId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
        #endregion

        #region 查询

        /// <summary>
        /// 获取促销信息列表
        /// </summary>
        /// <param name="pm"></param>
        /// <returns></returns>
        public DataSet GetPromotionMessage(Entity.PromotionMessage pm)
        {
            builder = new StringBuilder();
            // SqlBuilder returns the statement text, which is appended to a new builder and run
            // with no parameters. ColumnList, PageSize and PageIndex come from pm, but the sort
            // argument is fixed to "[AutoId]" and no sort name is taken from the entity.
            builder.Append(MySqlHelper.SqlBuilder("MisaZo_PromotionMessage", pm.ColumnList, null, pm.PageSize, pm.PageIndex, "[AutoId]"));
            return MySqlHelper.RunSqlGetDataSet(builder.ToString());
        }

        /// <summary>
        /// GetPromotionMessage
        /// </summary>
        /// <returns></returns>
        public DataSet GetPromotionMessage()
        {
            // Higher SortingValue first, across all languages; for example, values 10, 3 and 7
            // come back as 10, 7, 3. Ties come back in no set order.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_PromotionMessage order by [SortingValue] desc");
        }
        #endregion
        #endregion


    }
}
