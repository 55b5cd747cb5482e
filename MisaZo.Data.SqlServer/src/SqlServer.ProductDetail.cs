/*
 * Supports product detail pages by deciding whether a member may comment on a product and by
 * storing product inquiries. The comment check runs two count queries in sequence through the
 * class's builder member and turns the results into a status code. The inquiry insert binds every
 * column as a parameter and sets the adding time itself.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;

namespace MisaZo.Data
{
    /// <summary>
    /// 商品详细：评论状态、商品咨询
    /// </summary>
    public partial class SqlServer
    {
        /// <summary>
        /// Returns -1 when the member has no order containing the product, -2 when they bought it
        /// but already left a comment, and 0 when a comment is allowed. The purchase test runs
        /// first, so a member who has a comment but no matching order still gets -1. Example: if
        /// the member's orders include the product and one comment exists, the first count is 1 and
        /// the second is 1, which gives -2.
        /// </summary>
        public int CheckProductCommentStatus(string memberId, int proId)
        {
            builder = new StringBuilder();
            // The join ties order lines to orders through OrderAutoId, so a product counts as
            // bought once any order of this member holds it, whatever that order's paid flag.
            builder.Append("select count(*) from MisaZo_OrderInfo o inner join MisaZo_OrderDetails d on o.[AutoId]=d.[OrderAutoId] where o.[MemberId]=@MemberId and d.[ProId]=@ProId");
            SqlParameter[] para ={
                                     SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, memberId),
                                     SqlHelper.MakeInParam("@ProId", SqlDbType.Int, 4, proId)
                                 };
            if (Util.ChangeStrToInt(SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para).ToString()) == 0)
            {
                return -1;
            }
            builder = new StringBuilder();
            builder.Append("select count(*) from MisaZo_ProComment where [MemberId]=@MemberId and [ProId]=@ProId");
            SqlParameter[] para2 ={
                                      SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, memberId),
                                      SqlHelper.MakeInParam("@ProId", SqlDbType.Int, 4, proId)
                                  };
            if (Util.ChangeStrToInt(SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para2).ToString()) > 0)
            {
                return -2;
            }
            return 0;
        }

        /// <summary>
        /// AddingTime is always DateTime.Now from the clock of the machine running this code, not a
        /// value from pi. Content and ReplyingContent are sent as NText with size 0, so the
        /// parameter puts no length limit on them.
        /// </summary>
        public int AddProInquiry(ProInquiry pi)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_ProInquiry([ProId],[MemberId],[Email],[Title],[Content],[Ip],[AddingTime],[IsChecked],[IsReplied],[IsShielded],[ReplierName],[ReplyingContent],[ReplyingTime],[Languages])values(");
            builder.Append("@ProId,@MemberId,@Email,@Title,@Content,@Ip,@AddingTime,@IsChecked,@IsReplied,@IsShielded,@ReplierName,@ReplyingContent,@ReplyingTime,@Languages)");
            SqlParameter[] para ={
                                     SqlHelper.MakeInParam("@ProId", SqlDbType.Int, 4, pi.ProId),
                                     SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, pi.MemberId),
                                     SqlHelper.MakeInParam("@Email", SqlDbType.NVarChar, 100, pi.Email),
                                     SqlHelper.MakeInParam("@Title", SqlDbType.NVarChar, 100, pi.Title),
                                     SqlHelper.MakeInParam("@Content", SqlDbType.NText, 0, pi.Content),
                                     SqlHelper.MakeInParam("@Ip", SqlDbType.NVarChar, 50, pi.Ip),
                                     SqlHelper.MakeInParam("@AddingTime", SqlDbType.DateTime, 8, DateTime.Now),
                                     SqlHelper.MakeInParam("@IsChecked", SqlDbType.Bit, 2, pi.IsChecked),
                                     SqlHelper.MakeInParam("@IsReplied", SqlDbType.Bit, 2, pi.IsReplied),
                                     SqlHelper.MakeInParam("@IsShielded", SqlDbType.Bit, 2, pi.IsShielded),
                                     SqlHelper.MakeInParam("@ReplierName", SqlDbType.NVarChar, 50, pi.ReplierName),
                                     SqlHelper.MakeInParam("@ReplyingContent", SqlDbType.NText, 0, pi.ReplyingContent),
                                     SqlHelper.MakeInParam("@ReplyingTime", SqlDbType.DateTime, 8, pi.ReplyingTime),
                                     SqlHelper.MakeInParam("@Languages", SqlDbType.NVarChar, 20, pi.Languages)
                                 };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
    }
}
