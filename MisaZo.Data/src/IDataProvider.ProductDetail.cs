/*
 * Declares a member's comment-status check for a product and the insert of a product inquiry.
 */
using System;
using System.Data;
using MisaZo.Entity;

namespace MisaZo.Data
{
    /// <summary>
    /// 商品详细：评论状态、商品咨询
    /// </summary>
    public partial interface IDataProvider
    {
        int CheckProductCommentStatus(string memberId, int proId);
        int AddProInquiry(ProInquiry pi);
    }
}
