/*
 * Declares the call that sets an order's delivered flag by its AutoId.
 */
using System;
using System.Data;
using MisaZo.Entity;

namespace MisaZo.Data
{
    /// <summary>
    /// 购物车与结算：会员确认收货
    /// </summary>
    public partial interface IDataProvider
    {
        int EditOrderIsDeliveried(int AutoId, bool IsDeliveried);
    }
}
