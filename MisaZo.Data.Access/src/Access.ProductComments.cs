/*
 * Stores and reads rows in three Access tables: picture size settings, picture watermark settings
 * and product comments. Each method writes SQL text, wraps every value with
 * AccessHelper.MakeInParam and hands both to an AccessHelper runner. Writes return the
 * affected-row count and reads return a DataSet. Single-settings reads take the row whose
 * Languages matches MisaZoCookie.ReadOperatorCurrLanguage. The paged list and search methods pass
 * a condition fragment, page size, page index and the [AutoId] key to AccessHelper.SqlBuilder.
 * Placeholders and parameter arrays are listed in the same order, because the OleDb provider binds
 * parameters by position, not by name.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Collections;

using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Data
{
    /// <summary>
    /// 与Access交互相关类。实现IDataProvider接口。
    /// </summary>
    public partial class Access : IDataProvider
    {
        #region 图片缩略图设置

        /// <summary>
        /// 增加图片尺寸记录。
        /// </summary>
        public int AddPicSize(PicSize ps)
        {
            // Inserts one picture-size row built from every field of ps and returns the
            // affected-row count, which is 1 on success. The builder field is replaced at the
            // start of each method, so no SQL text carries over from an earlier call.
            builder = new StringBuilder();

            // The column list is split across three appends. Its 18 columns must stay in the same
            // order as the 18 placeholders and the 18 parameters below.
            builder.Append(" Insert Into MisaZo_PicSize([ThumbnailWidth],[ThumbnailHeight],[ProSideViewWidth],[ProSideViewHeight],[ProBigPicWidth],[ProBigPicHeight],");

            builder.Append("[ProSmallPicWidth],[ProSmallPicHeight],[AutoAdaptation],[BrandPicWidth],[BrandPicHeight],[FLPicWidth],");

            builder.Append("[FLPicHeight],[LogoWidth],[LogoHeight],[DeliveryPicWidth],[DeliveryPicHeight],[Languages]) Values (");

            // The placeholder order here has to match the column order above.
            builder.Append("@ThumbnailWidth,@ThumbnailHeight,@ProSideViewWidth,@ProSideViewHeight,@ProBigPicWidth,@ProBigPicHeight,");

            builder.Append("@ProSmallPicWidth,@ProSmallPicHeight,@AutoAdaptation,@BrandPicWidth,@BrandPicHeight,@FLPicWidth,");

            builder.Append("@FLPicHeight,@LogoWidth,@LogoHeight,@DeliveryPicWidth,@DeliveryPicHeight,@Languages)");

            // All dimensions are sent as VarChar of length 20, not as numbers. Only AutoAdaptation
            // is a Boolean.
            OleDbParameter[] oleDbParams = new OleDbParameter[]
            {  
                AccessHelper.MakeInParam("@ThumbnailWidth",OleDbType.VarChar,20, ps.ThumbnailWidth),
                AccessHelper.MakeInParam("@ThumbnailHeight",OleDbType.VarChar,20, ps.ThumbnailHeight),
                AccessHelper.MakeInParam("@ProSideViewWidth",OleDbType.VarChar,20, ps.ProSideViewWidth),
                AccessHelper.MakeInParam("@ProSideViewHeight",OleDbType.VarChar,20, ps.ProSideViewHeight),
                AccessHelper.MakeInParam("@ProBigPicWidth",OleDbType.VarChar,20, ps.ProBigPicWidth),
                AccessHelper.MakeInParam("@ProBigPicHeight",OleDbType.VarChar,20, ps.ProBigPicHeight),
                AccessHelper.MakeInParam("@ProSmallPicWidth",OleDbType.VarChar,20, ps.ProSmallPicWidth),
                AccessHelper.MakeInParam("@ProSmallPicHeight",OleDbType.VarChar,20, ps.ProSmallPicHeight),
                AccessHelper.MakeInParam("@AutoAdaptation",OleDbType.Boolean,2, ps.AutoAdaptation),
                AccessHelper.MakeInParam("@BrandPicWidth",OleDbType.VarChar,20, ps.BrandPicWidth),
                AccessHelper.MakeInParam("@BrandPicHeight",OleDbType.VarChar,20, ps.BrandPicHeight),
                AccessHelper.MakeInParam("@FLPicWidth",OleDbType.VarChar,20, ps.FLPicWidth),
                AccessHelper.MakeInParam("@FLPicHeight",OleDbType.VarChar,20, ps.FLPicHeight),
                AccessHelper.MakeInParam("@LogoWidth",OleDbType.VarChar,20, ps.LogoWidth),
                AccessHelper.MakeInParam("@LogoHeight",OleDbType.VarChar,20, ps.LogoHeight),
                AccessHelper.MakeInParam("@DeliveryPicWidth",OleDbType.VarChar,20, ps.DeliveryPicWidth),
                AccessHelper.MakeInParam("@DeliveryPicHeight",OleDbType.VarChar,20, ps.DeliveryPicHeight),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,ps.Languages)
            };

            // The result is the affected-row count from the insert.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),oleDbParams);
        }

        /// <summary>
        ///修改图片尺寸记录。
        /// </summary>
        public int EditPicSize(PicSize ps)
        {
            // Updates the size settings of every row whose Languages equals ps.Languages. It
            // returns 0 when no row exists for that language, so a caller has to use AddPicSize
            // first.
            builder = new StringBuilder();

            // Languages appears only in the where clause and is never changed, so it works as the
            // row's lookup key.
            builder.Append("update MisaZo_PicSize set [ThumbnailWidth]=@ThumbnailWidth,[ThumbnailHeight]=@ThumbnailHeight,[ProSideViewWidth]=@ProSideViewWidth,[ProSideViewHeight]=@ProSideViewHeight,");
            builder.Append("[ProBigPicWidth]=@ProBigPicWidth,[ProBigPicHeight]=@ProBigPicHeight,[ProSmallPicWidth]=@ProSmallPicWidth,[ProSmallPicHeight]=@ProSmallPicHeight,[AutoAdaptation]=@AutoAdaptation,");
            builder.Append("[BrandPicWidth]=@BrandPicWidth,[BrandPicHeight]=@BrandPicHeight,[FLPicWidth]=@FLPicWidth,[FLPicHeight]=@FLPicHeight,[LogoWidth]=@LogoWidth,[LogoHeight]=@LogoHeight,[DeliveryPicWidth]=@DeliveryPicWidth,[DeliveryPicHeight]=@DeliveryPicHeight where [Languages]=@Languages");

            // @Languages is the last placeholder in the SQL, so it must stay the last entry here.
            OleDbParameter[] oleDbParams = new OleDbParameter[]
            {  
                AccessHelper.MakeInParam("@ThumbnailWidth",OleDbType.VarChar,20, ps.ThumbnailWidth),
                AccessHelper.MakeInParam("@ThumbnailHeight",OleDbType.VarChar,20, ps.ThumbnailHeight),
                AccessHelper.MakeInParam("@ProSideViewWidth",OleDbType.VarChar,20, ps.ProSideViewWidth),
                AccessHelper.MakeInParam("@ProSideViewHeight",OleDbType.VarChar,20, ps.ProSideViewHeight),
                AccessHelper.MakeInParam("@ProBigPicWidth",OleDbType.VarChar,20, ps.ProBigPicWidth),
                AccessHelper.MakeInParam("@ProBigPicHeight",OleDbType.VarChar,20, ps.ProBigPicHeight),
                AccessHelper.MakeInParam("@ProSmallPicWidth",OleDbType.VarChar,20, ps.ProSmallPicWidth),
                AccessHelper.MakeInParam("@ProSmallPicHeight",OleDbType.VarChar,20, ps.ProSmallPicHeight),
                AccessHelper.MakeInParam("@AutoAdaptation",OleDbType.Boolean,2, ps.AutoAdaptation),
                AccessHelper.MakeInParam("@BrandPicWidth",OleDbType.VarChar,20, ps.BrandPicWidth),
                AccessHelper.MakeInParam("@BrandPicHeight",OleDbType.VarChar,20, ps.BrandPicHeight),
                AccessHelper.MakeInParam("@FLPicWidth",OleDbType.VarChar,20, ps.FLPicWidth),
                AccessHelper.MakeInParam("@FLPicHeight",OleDbType.VarChar,20, ps.FLPicHeight),
                AccessHelper.MakeInParam("@LogoWidth",OleDbType.VarChar,20, ps.LogoWidth),
                AccessHelper.MakeInParam("@LogoHeight",OleDbType.VarChar,20, ps.LogoHeight),
                AccessHelper.MakeInParam("@DeliveryPicWidth",OleDbType.VarChar,20, ps.DeliveryPicWidth),
                AccessHelper.MakeInParam("@DeliveryPicHeight",OleDbType.VarChar,20, ps.DeliveryPicHeight),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,ps.Languages)
                 
            };

            // The count can be larger than 1 if more than one row shares the same Languages value.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), oleDbParams);
        }

        /// <summary>
        /// 根据模糊搜索得到图片尺寸记录。
        /// </summary>
        public DataSet GetPicSize(PicSize pz)
        {
            // Returns one page of picture-size rows for pz.Languages, with the columns, page size
            // and page index taken from pz.
            builder = new StringBuilder();

            // The condition starts with "and", which is the form every filter passed to SqlBuilder
            // takes in this class.
            builder.Append(" and  languages=@languages ");

           
            // An ArrayList is used here, as in SearchProComment, even though there is only one
            // condition.
            ArrayList arrayList = new ArrayList();
            arrayList.Add(AccessHelper.MakeInParam("@languages", OleDbType.VarChar,20,pz.Languages));

            StringBuilder Sql = new StringBuilder();
            // The rows are paged and keyed on [AutoId], using pz.ColumnList for the selected
            // columns.
            Sql.Append(AccessHelper.SqlBuilder("MisaZo_PicSize",pz.ColumnList, builder.ToString(), pz.PageSize,pz.PageIndex,"[AutoId]"));

            // The array type OleDbParameter[] must be given so the result can be cast from
            // object[].
            OleDbParameter[] oleDbParams = (OleDbParameter[])arrayList.ToArray(typeof(OleDbParameter));

            // The single parameter matches the single @languages placeholder in the condition.
            return AccessHelper.RunParamedSqlGetDataSet(Sql.ToString(), oleDbParams
);
        }

        /// <summary>
        /// 返回图片配置信息。
        /// </summary>
        public DataSet GetPicSize()
        { 
             // Returns at most one picture-size row, for the language that the operator cookie
             // reports, rather than for a value the caller passes in.
             builder=new StringBuilder();
             // "top 1" limits the result to one row even if several share the same Languages
             // value, and the SQL has no order by.
             builder.Append("Select top 1 * From MisaZo_PicSize Where [Languages]=@Languages");


             OleDbParameter[] oleDbParams = new OleDbParameter[]
             {
                 AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,MisaZoCookie.ReadOperatorCurrLanguage()),
             };

             // If no row matches, the DataSet still comes back, but its table holds no rows.
             return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(),oleDbParams);
        }
        #endregion

        #region 产品图片水印设置

        /// <summary>
        /// 增加图片水印配置记录。
        /// </summary>
        public int AddPicWaterMark(PicWaterMark pwm)
        {
            // Inserts one watermark settings row with 10 columns and returns the affected-row
            // count. MarkType is not among the inserted columns.
            builder = new StringBuilder();

            // The bracket for the Transparency column is opened at the end of this append and
            // closed in the next one, so the two strings must be kept together.
            builder.Append("Insert Into MisaZo_PicWaterMark([FontFamily],[FontSize],[IsBlod],[Languages],[PicPath],[ShadowColor],[ShowLocation],[TextInfo],[");

            builder.Append("Transparency],[WaterMarkColor]) Values (");

            // The placeholder order matches the column order above, including @Languages in fourth
            // place.
            builder.Append("@FontFamily,@FontSize,@IsBlod,@Languages,@PicPath,@ShadowColor,@ShowLocation,@TextInfo,");

            builder.Append("@Transparency,@WaterMarkColor)");


            // Transparency is sent as Decimal with size 9, FontFamily and TextInfo as VarChar of
            // length 50, and PicPath as VarChar of length 100.
            OleDbParameter[] Params = new OleDbParameter[]
            {
                AccessHelper.MakeInParam("@FontFamily",OleDbType.VarChar,50, pwm.FontFamily),
                AccessHelper.MakeInParam("@FontSize",OleDbType.VarChar,20, pwm.FontSize),
                AccessHelper.MakeInParam("@IsBlod",OleDbType.Boolean,2, pwm.IsBlod),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20, pwm.Languages),
                AccessHelper.MakeInParam("@PicPath",OleDbType.VarChar,100, pwm.PicPath),
                AccessHelper.MakeInParam("@ShadowColor",OleDbType.VarChar,20, pwm.ShadowColor),
                
                AccessHelper.MakeInParam("@ShowLocation",OleDbType.VarChar,20, pwm.ShowLocation),
                AccessHelper.MakeInParam("@TextInfo",OleDbType.VarChar,50, pwm.TextInfo),
                AccessHelper.MakeInParam("@Transparency",OleDbType.Decimal,9, pwm.Transparency),

                AccessHelper.MakeInParam("@WatermarkColor",OleDbType.VarChar,20, pwm.WaterMarkColor),

                
            };

            // The result is the affected-row count from the insert.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(),Params);
        }

        /// <summary>
        ///修改图片配置水印记录。
        /// </summary>
        public int EditPicWaterMark(PicWaterMark pwm)
        {
            // Updates the watermark settings of every row whose Languages equals pwm.Languages.
            // Unlike the insert, it also writes MarkType.
            builder = new StringBuilder();

            builder.Append("update MisaZo_PicWaterMark Set [PicPath]=@PicPath,[TextInfo]=@TextInfo,");
            builder.Append("[Isblod]=@IsBlod,[WaterMarkColor]=@WaterMarkColor,[FontFamily]=@FontFamily,[FontSize]=@FontSize,[ShadowColor]=@ShadowColor,");
            // Languages is only matched in the where clause and is never changed.
            builder.Append("[ShowLocation]=@ShowLocation,[Transparency]=@Transparency,[MarkType]=@MarkType where Languages=@Languages");

           
            // The order follows the SET list, and @Languages comes last to fill the where clause.
            OleDbParameter[] Params = new OleDbParameter[]
            {
                AccessHelper.MakeInParam("@PicPath",OleDbType.VarChar,100,pwm.PicPath),
                AccessHelper.MakeInParam("@TextInfo",OleDbType.VarChar,50,pwm.TextInfo),
                AccessHelper.MakeInParam("@IsBlod",OleDbType.Boolean,2,pwm.IsBlod),
                AccessHelper.MakeInParam("@WatermarkColor",OleDbType.VarChar,20,pwm.WaterMarkColor),
                AccessHelper.MakeInParam("@FontFamily",OleDbType.VarChar,50,pwm.FontFamily),
                AccessHelper.MakeInParam("@FontSize",OleDbType.VarChar,20,pwm.FontSize),
                AccessHelper.MakeInParam("@ShadowColor",OleDbType.VarChar,20,pwm.ShadowColor),
                AccessHelper.MakeInParam("@ShowLocation",OleDbType.VarChar,20,pwm.ShowLocation),
                AccessHelper.MakeInParam("@Transparency",OleDbType.Decimal,9,pwm.Transparency),
                AccessHelper.MakeInParam("@MarkType",OleDbType.Boolean,2,pwm.MarkType),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,pwm.Languages)
                
            };

            // A result of 0 means no watermark row exists yet for that language.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), Params);
        }

        /// <summary>
        /// 模糊查询图片水印配置记录。
        /// </summary>
        public DataSet GetPicWaterMark(PicWaterMark pwm)
        {
            // Returns one page of watermark rows with no filter, so rows for every language are
            // included. No parameters are needed, so the runner without parameters is used.
            return AccessHelper.RunSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_PicWaterMark", pwm.ColumnList, null, pwm.PageSize,pwm.PageIndex,"[AutoId]"));
        }

        /// <summary>
        /// 得到图片水印配置信息。
        /// </summary>
        public DataSet GetPicWaterMark()
        {
            // Returns at most one watermark row, for the language in the operator cookie.
            builder = new StringBuilder();

            // "top 1" with no order by returns an arbitrary row if several share the same
            // language.
            builder.Append("Select top 1 * from MisaZo_PicWaterMark where [Languages]=@Languages");

           
            OleDbParameter[] oleDbParams = new OleDbParameter[]
            {
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20,MisaZoCookie.ReadOperatorCurrLanguage()),
            };

            // The DataSet is empty when no row has been saved for that language.
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), oleDbParams);
        }
        #endregion

        #region 商品评论设置

        /// <summary>
        /// 增加产品留言。
        /// </summary>
        public int AddProComment(ProComment pc)
        {
            // Inserts a full comment row from pc and returns the affected-row count. AddingTime is
            // always the server's current time, not pc.AddingTime.
            builder = new StringBuilder();

            // The 15 columns here line up by position with the 15 placeholders and the 15
            // parameters.
            builder.Append("insert into MisaZo_ProComment([ProId],[Title],[Content],[IsChecked],[AddingTime],[IsShielded],[ShieldReason],[IsReplied],[ReplyingContent],[ReplyingTime],[ReplierName],[Ip],[Languages],[Email],[MemberId])values(");

            // These placeholder names are matched to the array by position, not by spelling, so
            // only their order matters.
            builder.Append("@ProId,@Title,@Content,@IsChecked,@AddingTime,@IsSheild,@SheildReason,@IsReplied,@ReplyingContent,@ReplyingTime,@ReplierName,@Ip,@Languages,@Email,@MemberId)");           

            // Content and ReplyingContent allow 1500 characters. ReplyingTime comes from pc, while
            // AddingTime is taken from DateTime.Now.
            OleDbParameter[] Params = new OleDbParameter[]
            {
                AccessHelper.MakeInParam("@ProId",OleDbType.Integer,4, pc.ProId),
                AccessHelper.MakeInParam("@Title",OleDbType.VarChar,50, pc.Title),
                AccessHelper.MakeInParam("@Content",OleDbType.VarChar,1500, pc.Content),
                AccessHelper.MakeInParam("@IsChecked",OleDbType.Boolean,2, pc.IsChecked),
                AccessHelper.MakeInParam("@AddingTime",OleDbType.Date,4, DateTime.Now),
                AccessHelper.MakeInParam("@IsShielded",OleDbType.Boolean,2, pc.IsShielded),
                AccessHelper.MakeInParam("@ShieldReason",OleDbType.VarChar,50, pc.ShieldReason),
                AccessHelper.MakeInParam("@IsReplied",OleDbType.Boolean,2, pc.IsReplied),
                AccessHelper.MakeInParam("@ReplyingContent",OleDbType.VarChar,1500, pc.ReplyingContent),
                AccessHelper.MakeInParam("@ReplyingTime",OleDbType.Date,4, pc.ReplyingTime),
                AccessHelper.MakeInParam("@ReplierName",OleDbType.VarChar,50, pc.ReplierName),
                AccessHelper.MakeInParam("@Ip",OleDbType.VarChar,20, pc.Ip),
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20, pc.Languages),
                AccessHelper.MakeInParam("@Email",OleDbType.VarChar,100, pc.Email),
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50, pc.MemberId)                
            };

            // The result is the affected-row count from the insert.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), Params);
        }

        /// <summary>
        /// 会员添加评论。
        /// </summary>
        public int AddMemberProComment(ProComment pc)
        {
            // Inserts only 7 comment columns: product, title, content, member, flags and IP.
            // Columns that are not listed, such as Languages, AddingTime and Email, are left to
            // the table's defaults.
            builder = new StringBuilder();

            // The placeholder order matches the 7-entry parameter array.
            builder.Append("insert into MisaZo_ProComment([ProId],[Title],[Content],[MemberId],[IsChecked],[IsReplied],[Ip]) values(@ProId,@Title,@Content,@MemberId,@IsChecked,@IsReplied,@Ip)");

            OleDbParameter[] Params = new OleDbParameter[]
            {
                AccessHelper.MakeInParam("@ProId",OleDbType.Integer,4, pc.ProId),
                AccessHelper.MakeInParam("@Title",OleDbType.VarChar,50, pc.Title),
                AccessHelper.MakeInParam("@Content",OleDbType.VarChar,1500, pc.Content),
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,50, pc.MemberId),
                AccessHelper.MakeInParam("@IsChecked",OleDbType.Boolean,2, pc.IsChecked),
                AccessHelper.MakeInParam("@IsReplied",OleDbType.Boolean,2, pc.IsReplied),
                AccessHelper.MakeInParam("@Ip",OleDbType.VarChar,20, pc.Ip),               
            };

            // The result is the affected-row count from the insert.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), Params);

        }


        /// <summary>
        ///编辑产品评论留言。
        /// </summary>
        public int EditProComment(ProComment pc)
        {
            // Overwrites the editable fields of one comment chosen by AutoId and returns the
            // affected-row count, which is 0 if that AutoId does not exist. ProId, Ip, Languages,
            // MemberId and the timestamps are left unchanged.
            builder = new StringBuilder();

            // @AutoId is last in the SQL, so it must stay last in the array.
            builder.Append("update MisaZo_ProComment set [Title]=@Title,[Content]=@Content,[IsChecked]=@IsChecked,[IsShielded]=@IsSheild,[ShieldReason]=@SheildReason,[IsReplied]=@IsReplied,[ReplyingContent]=@ReplyingContent,[ReplierName]=@ReplierName,[Email]=@Email where [AutoId]=@AutoId");


            // The entries follow the placeholder order: the nine SET values first, then AutoId for
            // the where clause.
            OleDbParameter[] Params = new OleDbParameter[]
            {

                AccessHelper.MakeInParam("@Title",OleDbType.VarChar,50, pc.Title),
                AccessHelper.MakeInParam("@Content",OleDbType.VarChar,1500, pc.Content),
                AccessHelper.MakeInParam("@IsChecked",OleDbType.Boolean,2, pc.IsChecked),
                AccessHelper.MakeInParam("@IsShielded",OleDbType.Boolean,2, pc.IsShielded),
                AccessHelper.MakeInParam("@SheildReason",OleDbType.VarChar,50, pc.ShieldReason),
                AccessHelper.MakeInParam("@IsReplied",OleDbType.Boolean,2, pc.IsReplied),
                AccessHelper.MakeInParam("@ReplyingContent",OleDbType.VarChar,1500, pc.ReplyingContent),
                AccessHelper.MakeInParam("@ReplierName",OleDbType.VarChar,50, pc.ReplierName),
                AccessHelper.MakeInParam("@Email",OleDbType.VarChar,100, pc.Email),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4, pc.AutoId)                
            };

            // The result is the affected-row count.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), Params);
        }

        /// <summary>
        ///管理员回复产品评论留言。
        /// </summary>
        public int ReplyProComment(ProComment pc)
        {
            // Records a reply on one comment by AutoId. It also sets the shield reason, the shield
            // flag and the checked flag, and forces IsReplied to true. ReplyingTime is not
            // written.
            builder = new StringBuilder();

            // The SET order here fixes the parameter order below, with @AutoId at the end.
            builder.Append("update MisaZo_ProComment set [ShieldReason]=@ShieldReason,[ReplyingContent]=@ReplyingContent,[ReplierName]=@ReplierName,[IsShielded]=@IsShielded,[IsChecked]=@IsChecked,[IsReplied]=@IsReplied where [AutoId]=@AutoId");

            // ShieldReason allows length 100 here, while EditProComment and AddProComment use 50.
            OleDbParameter[] Params = new OleDbParameter[]
            {
                AccessHelper.MakeInParam("@ShieldReason",OleDbType.VarChar,100, pc.ShieldReason),
                AccessHelper.MakeInParam("@ReplyingContent",OleDbType.VarChar,1500, pc.ReplyingContent),
                AccessHelper.MakeInParam("@ReplierName",OleDbType.VarChar,50, pc.ReplierName),
                AccessHelper.MakeInParam("@IsShielded",OleDbType.Boolean,2, pc.IsShielded),
                AccessHelper.MakeInParam("@IsChecked",OleDbType.Boolean,2, pc.IsChecked),
                AccessHelper.MakeInParam("@IsReplied",OleDbType.Boolean,2, true),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4, pc.AutoId)               
            };

            // The result is 1 when the comment exists and 0 otherwise.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), Params);

        }

        /// <summary>
        /// 根据编号删除产品评论记录。
        /// </summary>
        public int DelProComment(ProComment pc)
        {
            // Deletes one comment by AutoId. Only pc.AutoId is read.
            builder = new StringBuilder();

            builder.Append("delete from MisaZo_ProComment where [AutoId]=@AutoId");

            OleDbParameter[] Params = new OleDbParameter[]
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4, pc.AutoId)                
            };

            // The result is 0 when no row has that AutoId.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), Params);
        }



        /// <summary>
        /// 根据自动编号得到产品评论记录。
        /// </summary>
        public DataSet GetProComment(int AutoId)
        {
            // Returns the comment row with the given AutoId, with all columns and no language
            // filter.
            builder = new StringBuilder();

            builder.Append("select * from MisaZo_ProComment where [AutoId]=@AutoId");

            OleDbParameter[] Params = new OleDbParameter[]
            {
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4, AutoId)
            };

            // The DataSet holds either one row or none.
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), Params);
        }


        /// <summary>
        /// 根据会员编号得到产品评论记录。
        /// </summary>
        public DataSet GetProComment(string MemberId)
        {
            // Returns every comment posted by MemberId in the language from the operator cookie.
            // There is no paging or ordering.
            builder = new StringBuilder();

            builder.Append("select * from MisaZo_ProComment where [Languages]=@Languages and [MemberId]=@MemberId");

            // @Languages comes first to match the SQL, then @MemberId.
            OleDbParameter[] Params = new OleDbParameter[]
            {
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20, MisaZoCookie.ReadOperatorCurrLanguage()),
                AccessHelper.MakeInParam("@MemberId",OleDbType.VarChar,100, MemberId)
            };

            // The DataSet table is empty when that member has no comments in this language.
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), Params);
        }

        /// <summary>
        /// 根据产品编号得到评论记录。
        /// </summary>
        /// <param name="proId"></param>
        /// <returns></returns>
        public DataSet GetProCommentbyProId(int proId)
        {
            // Returns every comment on one product, newest first by AddingTime, across all
            // languages and without paging.
            builder = new StringBuilder();

            builder.Append("Select * from misazo_procomment where [ProId]=@proId order by [AddingTime] desc");

            OleDbParameter[] Params = new OleDbParameter[]
            {
                AccessHelper.MakeInParam("@proId",OleDbType.Integer,4, proId),
                
            };

            // The single parameter fills the single @proId placeholder.
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), Params);
        }

        /// <summary>
        /// 模糊搜索产品评论记录
        /// </summary>
        public DataSet GetProComment(ProComment pc)
        {
            // Returns one page of comments for the language from the operator cookie, using pc for
            // the columns, page size and page index.
            builder = new StringBuilder();

            // The fixed condition " and [Languages]=@Languages" is the only filter, and its single
            // placeholder is filled by the array below.
            builder.Append(AccessHelper.SqlBuilder("MisaZo_ProComment", pc.ColumnList, " and [Languages]=@Languages", pc.PageSize, pc.PageIndex, "[AutoId]"));			           			            

            OleDbParameter[] Params = new OleDbParameter[]
            {
                AccessHelper.MakeInParam("@Languages",OleDbType.VarChar,20, MisaZoCookie.ReadOperatorCurrLanguage())
            };

            // Rows are paged on the [AutoId] key that is passed to SqlBuilder.
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), Params);
        }


        /// <summary>
        /// 搜索产品商品记录。
        /// </summary>
        public DataSet SearchProComment(ProComment pc)
        {
            // Builds a comment search from whichever fields of pc are set. Each filter that is
            // used adds an "and" condition to builder and its parameter to arrayList in the same
            // step. Unset filters add nothing, and if none are set, only SqlBuilder's own
            // conditions apply.
            builder = new StringBuilder();

            ArrayList arrayList = new ArrayList();

            // A ProId of 0 means "any product".
            if (pc.ProId != 0)
            {
                builder.Append(" and [ProId]=@ProId");
                arrayList.Add(AccessHelper.MakeInParam("@ProId", OleDbType.Integer, 4, pc.ProId));
            }

            // An empty Title skips this filter. The value is matched anywhere in the title by
            // joining '%' on both sides inside the SQL.
            if (pc.Title != "")
            {
                builder.Append(" and [Title] like '%'+@Title+'%'");
                arrayList.Add(AccessHelper.MakeInParam("@Title", OleDbType.VarChar, 50, pc.Title));
            }


            // MemberId is matched exactly, not with like.
            if (pc.MemberId != "")
            {
                builder.Append(" and [MemberId] = @MemberId");
                arrayList.Add(AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 100, pc.MemberId));
            }

            // Content is matched as a substring, with the search text limited to a VarChar of
            // length 50.
            if (pc.Content != "")
            {
                builder.Append(" and [Content] like '%'+@Content+'%'");
                arrayList.Add(AccessHelper.MakeInParam("@Content", OleDbType.VarChar, 50, pc.Content));
            
            }


             // Each of the three flag filters is added only when its property is not null.
             if (pc.IsChecked != null)
             {
                

                 builder.Append(" and [IsChecked]=@IsChecked");
                 arrayList.Add(AccessHelper.MakeInParam("@IsChecked", OleDbType.Boolean, 2, pc.IsChecked));
            }

             if (pc.IsReplied != null)
             {
                 builder.Append(" and [IsReplied]=@IsReplied");
                 arrayList.Add(AccessHelper.MakeInParam("@IsReplied", OleDbType.Boolean, 2, pc.IsReplied));
            }


            if (pc.IsShielded != null)
            {
                builder.Append(" and [IsShielded]=@IsShielded");
                arrayList.Add(AccessHelper.MakeInParam("@IsShielded", OleDbType.Boolean, 2, pc.IsShielded));
            }
         

            // DateTime.MinValue means no date filter. Otherwise the range covers the whole day:
            // from pc.AddingTime up to, but not including, one day later.
            if (pc.AddingTime != DateTime.MinValue)
            {
                // For example, if AddingTime is midnight of a day D, rows from D at 00:00 up to
                // just before D+1 at 00:00 match, so all of day D is included.
                builder.Append(" and [AddingTime]>=@AddingTime and [AddingTime]<dateadd(\"d\",1,@AddingTimeEnd)");

                // The same value is added twice because the SQL has two placeholders and they are
                // filled by position. Removing either one would shift every parameter after it.
                arrayList.Add(AccessHelper.MakeInParam("@AddingTime", OleDbType.Date, 8, pc.AddingTime));
                arrayList.Add(AccessHelper.MakeInParam("@AddingTimeEnd", OleDbType.Date, 8, pc.AddingTime));
            }

            
            // An empty ReplyingContent skips this filter. Otherwise the reply text is matched as a
            // substring.
            if (pc.ReplyingContent != "")
            {

                builder.Append(" and [ReplyingContent] like '%'+@ReplyingContent+'%'");
                arrayList.Add(AccessHelper.MakeInParam("@ReplyingContent", OleDbType.VarChar, 50, pc.ReplyingContent));
            }
            // Parameters are converted in the order they were added, which is the same order their
            // placeholders appear in builder.
            OleDbParameter[] oleDbParams = (OleDbParameter[])arrayList.ToArray(typeof(OleDbParameter));

            // A second field, sqlBuilder, holds the full paged statement, so the condition
            // fragment in builder is kept separate from it.
            sqlBuilder = new StringBuilder();

            // The collected conditions, columns, page size, page index and the [AutoId] key go to
            // SqlBuilder.
            sqlBuilder.Append(AccessHelper.SqlBuilder("MisaZo_ProComment", pc.ColumnList, builder.ToString(), pc.PageSize,pc.PageIndex,"[AutoId]"));
            

            // The page of matching comments is returned as a DataSet.
            return AccessHelper.RunParamedSqlGetDataSet(sqlBuilder.ToString(), oleDbParams);

        }
        #endregion
    }

}
