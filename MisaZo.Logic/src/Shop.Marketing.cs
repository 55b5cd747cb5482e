/*
 * Back-office handling of recorded search keywords, which are listed, read, updated and deleted
 * through the provider, plus deletion of a coupon log entry. Ids given as strings are parsed with
 * Util.ChangeStrToInt before they reach the provider.
 */
using System;
using System.Data;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Data;

namespace MisaZo.Logic
{
    public partial class Shop
    {
        #region 后台搜索关键字
        public static DataSet GetQueryWords(QueryWords qw)
        {
            return provider.GetQueryWords(qw);
        }

        public static DataSet GetQueryWords(int AutoId)
        {
            return provider.GetQueryWords(AutoId);
        }

        public static int UpdateQueryWords(QueryWords qw)
        {
            return provider.UpdateQueryWords(qw);
        }

        public static int DelQueryWords(string autoId)
        {
            return provider.DelQueryWords(Util.ChangeStrToInt(autoId));
        }
        #endregion

        public static int DelCouponLog(string autoId)
        {
            // The provider's delete takes a CouponLog rather than an id, so only AutoId is set on
            // it.
            CouponLog cl = new CouponLog();
            cl.AutoId = Util.ChangeStrToInt(autoId);
            return provider.DelCouponLog(cl);
        }
    }
}
