/*
 * Exposes lookups by route name, city name and product id, plus three edits, each as a static
 * member of Shop. Each member hands its arguments straight to provider and returns the DataSet or
 * int it gets back unchanged. No checking, mapping or caching happens in this layer.
 */
using System;
using System.Data;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Data;

namespace MisaZo.Logic
{
    /// <summary>
    /// 前台及后台Ajax处理：导航路由验证、城市区域、商品成交记录
    /// </summary>
    public partial class Shop
    {
        public static DataSet GetNavTypeByRouteName(string routeName)
        {
            return provider.GetNavTypeByRouteName(routeName);
        }

        public static DataSet GetCityAreaListByCityName(string cityName)
        {
            return provider.GetCityAreaListByCityName(cityName);
        }

        public static DataSet GetTransActionRecord(int proId)
        {
            return provider.GetTransActionRecord(proId);
        }

        public static DataSet GetProInquiryByProId(int proId)
        {
            return provider.GetProInquiryByProId(proId);
        }

        /// <summary>
        /// The int returned is whatever provider reports, without the status-code mapping that
        /// UserPay applies.
        /// </summary>
        public static int EditOrderMemberRemarks(int AutoId, string MemberRemarks)
        {
            return provider.EditOrderMemberRemarks(AutoId, MemberRemarks);
        }

        public static int EditSiteNote(int AutoId, string MemberId, string Title, string Content)
        {
            return provider.EditSiteNote(AutoId, MemberId, Title, Content);
        }

        public static int EditReSiteNoteIsOld(int AutoId, string MemberId)
        {
            return provider.EditReSiteNoteIsOld(AutoId, MemberId);
        }
    }
}
