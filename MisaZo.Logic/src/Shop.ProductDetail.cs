/*
 * Front-end product-page calls, both forwarded to the provider: checking whether a member may
 * comment on a product, and adding a product inquiry.
 */
using System;
using System.Data;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Data;

namespace MisaZo.Logic
{
    /// <summary>
    /// 商品详细：评论状态、商品咨询
    /// </summary>
    public partial class Shop
    {
        /// <summary>
        /// 会员能否评论该商品：0 可以，-1 未购买过该商品，-2 已评论过该商品
        /// </summary>
        public static int CheckProductCommentStatus(string memberId, int proId)
        {
            return provider.CheckProductCommentStatus(memberId, proId);
        }

        public static int AddProInquiry(ProInquiry pi)
        {
            return provider.AddProInquiry(pi);
        }
    }
}
