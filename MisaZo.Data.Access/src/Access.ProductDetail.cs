/*
 * Supports the product detail page by checking whether a member may comment on a product and by
 * storing a product inquiry. Before each statement, both methods replace the class-level builder
 * with a fresh StringBuilder. They run parameterized SQL through AccessHelper, and because
 * parameters bind by position, each array follows the placeholder order of its SQL.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;

namespace MisaZo.Data
{
    /// <summary>
    /// 商品详细：评论状态、商品咨询
    /// </summary>
    public partial class Access
    {
        /// <summary>
        /// Returns a status code: -1 when none of the member's orders holds the product, -2 when
        /// the member has already commented on it, and 0 when a comment may be added. The purchase
        /// check runs first, so a member with no order gets -1 even if a comment row exists. Orders
        /// count whether they are paid or not.
        /// </summary>
        public int CheckProductCommentStatus(string memberId, int proId)
        {
            builder = new StringBuilder();
            builder.Append("select count(*) from MisaZo_OrderInfo o inner join MisaZo_OrderDetails d on o.[AutoId]=d.[OrderAutoId] where o.[MemberId]=@MemberId and d.[ProId]=@ProId");
            OleDbParameter[] para ={
                                     AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, memberId),
                                     AccessHelper.MakeInParam("@ProId", OleDbType.Integer, 4, proId)
                                 };
            // The count comes back as an object and is parsed through its string form with
            // Util.ChangeStrToInt.
            if (Util.ChangeStrToInt(AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para).ToString()) == 0)
            {
                return -1;
            }
            builder = new StringBuilder();
            builder.Append("select count(*) from MisaZo_ProComment where [MemberId]=@MemberId and [ProId]=@ProId");
            OleDbParameter[] para2 ={
                                      AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, memberId),
                                      AccessHelper.MakeInParam("@ProId", OleDbType.Integer, 4, proId)
                                  };
            if (Util.ChangeStrToInt(AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para2).ToString()) > 0)
            {
                return -2;
            }
            return 0;
        }

        /// <summary>
        /// Inserts one inquiry row of fourteen columns, with the parameters in the same order as
        /// the column list. AddingTime comes from DateTime.Now at the call, and Content and
        /// ReplyingContent are memo fields bound as LongVarChar with size 0. Returns the rows
        /// inserted, which is 1 on success.
        /// </summary>
        public int AddProInquiry(ProInquiry pi)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_ProInquiry([ProId],[MemberId],[Email],[Title],[Content],[Ip],[AddingTime],[IsChecked],[IsReplied],[IsShielded],[ReplierName],[ReplyingContent],[ReplyingTime],[Languages])values(");
            builder.Append("@ProId,@MemberId,@Email,@Title,@Content,@Ip,@AddingTime,@IsChecked,@IsReplied,@IsShielded,@ReplierName,@ReplyingContent,@ReplyingTime,@Languages)");
            OleDbParameter[] para ={
                                     AccessHelper.MakeInParam("@ProId", OleDbType.Integer, 4, pi.ProId),
                                     AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, pi.MemberId),
                                     AccessHelper.MakeInParam("@Email", OleDbType.VarChar, 100, pi.Email),
                                     AccessHelper.MakeInParam("@Title", OleDbType.VarChar, 100, pi.Title),
                                     AccessHelper.MakeInParam("@Content", OleDbType.LongVarChar, 0, pi.Content),
                                     AccessHelper.MakeInParam("@Ip", OleDbType.VarChar, 50, pi.Ip),
                                     AccessHelper.MakeInParam("@AddingTime", OleDbType.Date, 8, DateTime.Now),
                                     AccessHelper.MakeInParam("@IsChecked", OleDbType.Boolean, 2, pi.IsChecked),
                                     AccessHelper.MakeInParam("@IsReplied", OleDbType.Boolean, 2, pi.IsReplied),
                                     AccessHelper.MakeInParam("@IsShielded", OleDbType.Boolean, 2, pi.IsShielded),
                                     AccessHelper.MakeInParam("@ReplierName", OleDbType.VarChar, 50, pi.ReplierName),
                                     AccessHelper.MakeInParam("@ReplyingContent", OleDbType.LongVarChar, 0, pi.ReplyingContent),
                                     AccessHelper.MakeInParam("@ReplyingTime", OleDbType.Date, 8, pi.ReplyingTime),
                                     AccessHelper.MakeInParam("@Languages", OleDbType.VarChar, 20, pi.Languages)
                                 };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
    }
}
