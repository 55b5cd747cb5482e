/*
 * Data access for the product-detail page: a check of whether a member may comment on a product,
 * and the insert of a product inquiry. The check runs two count queries in sequence with the same
 * parameters and turns their results into a status code. The insert takes AddingTime from the
 * clock and every other value from the ProInquiry entity.
 */
using System;
using System.Data;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using MySql.Data.MySqlClient;

namespace MisaZo.Data
{
    /// <summary>
    /// 商品详细：评论状态、商品咨询
    /// </summary>
    public partial class MySql
    {
        public int CheckProductCommentStatus(string memberId, int proId)
        {
            // The same two parameters serve both count queries below, because both filter on
            // ?MemberId and ?ProId.
            MySqlParameter[] para ={
                                      MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, memberId),
                                      MySqlHelper.MakeInParam("?ProId", MySqlDbType.Int32, 4, proId)
                                  };
            builder = new StringBuilder();
            builder.Append("select count(*) from MisaZo_OrderInfo o inner join MisaZo_OrderDetails d on o.[AutoId]=d.[OrderAutoId] where o.[MemberId]=?MemberId and d.[ProId]=?ProId");
            // Counts order lines for this product in the member's orders by joining each order to
            // its details on OrderAutoId. A count of zero means the member never ordered the
            // product, which gives -1 before any comment lookup is made.
            if (Util.ChangeStrToInt(MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para).ToString()) == 0)
            {
                return -1;
            }
            builder = new StringBuilder();
            builder.Append("select count(*) from MisaZo_ProComment where [MemberId]=?MemberId and [ProId]=?ProId");
            // Any existing comment by this member on this product gives -2, so a result of 0 needs
            // at least one order line and no comment. For example, two order lines and no comment
            // return 0, while two lines and one comment return -2.
            if (Util.ChangeStrToInt(MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), para).ToString()) > 0)
            {
                return -2;
            }
            return 0;
        }

        public int AddProInquiry(ProInquiry pi)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_ProInquiry([ProId],[MemberId],[Email],[Title],[Content],[Ip],[AddingTime],[IsChecked],[IsReplied],[IsShielded],[ReplierName],[ReplyingContent],[ReplyingTime],[Languages])values(");
            builder.Append("?ProId,?MemberId,?Email,?Title,?Content,?Ip,?AddingTime,?IsChecked,?IsReplied,?IsShielded,?ReplierName,?ReplyingContent,?ReplyingTime,?Languages)");
            // AddingTime is taken from DateTime.Now at the time of the call, not from pi. The
            // reply fields and flags come from pi, so a new inquiry can be stored with reply data
            // already set.
            MySqlParameter[] para ={
                                      MySqlHelper.MakeInParam("?ProId", MySqlDbType.Int32, 4, pi.ProId),
                                      MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, pi.MemberId),
                                      MySqlHelper.MakeInParam("?Email", MySqlDbType.VarChar, 100, pi.Email),
                                      MySqlHelper.MakeInParam("?Title", MySqlDbType.VarChar, 100, pi.Title),
                                      MySqlHelper.MakeInParam("?Content", MySqlDbType.Text, 0, pi.Content),
                                      MySqlHelper.MakeInParam("?Ip", MySqlDbType.VarChar, 50, pi.Ip),
                                      MySqlHelper.MakeInParam("?AddingTime", MySqlDbType.Date, 8, DateTime.Now),
                                      MySqlHelper.MakeInParam("?IsChecked", MySqlDbType.Bit, 2, pi.IsChecked),
                                      MySqlHelper.MakeInParam("?IsReplied", MySqlDbType.Bit, 2, pi.IsReplied),
                                      MySqlHelper.MakeInParam("?IsShielded", MySqlDbType.Bit, 2, pi.IsShielded),
                                      MySqlHelper.MakeInParam("?ReplierName", MySqlDbType.VarChar, 50, pi.ReplierName),
                                      MySqlHelper.MakeInParam("?ReplyingContent", MySqlDbType.Text, 0, pi.ReplyingContent),
                                      MySqlHelper.MakeInParam("?ReplyingTime", MySqlDbType.Date, 8, pi.ReplyingTime),
                                      MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, pi.Languages)
                                  };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), para);
        }
    }
}
