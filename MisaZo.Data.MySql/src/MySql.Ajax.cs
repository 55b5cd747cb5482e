/*
 * Runs the small lookups and updates behind Ajax requests: resolving a navigation type from a
 * route name, listing the distinct regions of a city's pickup places, reading a product's sales
 * records and approved inquiries, and letting a member change an order remark, edit a site note or
 * set a reply note's IsOld flag. Each method binds its inputs as named MySqlParameters and passes
 * the SQL to MySqlHelper, which returns a DataSet for reads or the affected row count for writes.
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
    /// 前台及后台Ajax处理：导航路由验证、城市区域、商品成交记录
    /// </summary>
    public partial class MySql
    {
        /// <summary>
        /// Returns the navigation type rows whose UrlToNav equals routeName exactly; an empty table
        /// means no row matched.
        /// </summary>
        public DataSet GetNavTypeByRouteName(string routeName)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?UrlToNav", MySqlDbType.VarChar, 100, routeName) };
            return MySqlHelper.RunParamedSqlGetDataSet("select [AutoId],[NavName],[UrlToNav] from MisaZo_NavType where [UrlToNav]=?UrlToNav", para);
        }

        public DataSet GetCityAreaListByCityName(string cityName)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?CityName", MySqlDbType.VarChar, 50, cityName) };
            // distinct collapses pickup places that share a region into one CityArea row per
            // region, sorted by region.
            return MySqlHelper.RunParamedSqlGetDataSet("select distinct [Region] as CityArea from MisaZo_PickUpPlace where [CityName]=?CityName order by [Region]", para);
        }

        public DataSet GetTransActionRecord(int proId)
        {
            // Reassigns the class's shared builder field, so no text from an earlier call carries
            // over.
            builder = new StringBuilder();
            builder.Append("select MisaZo_OrderInfo.[MemberId],MisaZo_OrderDetails.[UnitPrice],MisaZo_OrderDetails.[ItemNum],MisaZo_OrderDetails.[AddingTime]");
            // The inner join drops detail rows whose OrderAutoId has no order header and takes the
            // buyer's MemberId from that header; the newest sale comes first.
            builder.Append(" from MisaZo_OrderDetails inner join MisaZo_OrderInfo on MisaZo_OrderDetails.[OrderAutoId]=MisaZo_OrderInfo.[AutoId]");
            builder.Append(" where MisaZo_OrderDetails.[ProId]=?ProId order by MisaZo_OrderDetails.[AddingTime] desc");
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?ProId", MySqlDbType.Int32, 4, proId) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        public DataSet GetProInquiryByProId(int proId)
        {
            MySqlParameter[] para = { MySqlHelper.MakeInParam("?ProId", MySqlDbType.Int32, 4, proId) };
            // Only inquiries with IsChecked 1 and IsShielded 0 are returned, highest AutoId first.
            return MySqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_ProInquiry where [ProId]=?ProId and [IsChecked]=1 and [IsShielded]=0 order by [AutoId] desc", para);
        }

        public int EditOrderMemberRemarks(int AutoId, string MemberRemarks)
        {
            MySqlParameter[] para = {
                                      MySqlHelper.MakeInParam("?MemberRemarks", MySqlDbType.VarChar, 200, MemberRemarks),
                                      MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId)
                                  };
            // Returns the number of rows changed, 0 when no order has that AutoId.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_OrderInfo set [MemberRemarks]=?MemberRemarks where [AutoId]=?AutoId", para);
        }

        public int EditSiteNote(int AutoId, string MemberId, string Title, string Content)
        {
            MySqlParameter[] para = {
                                      MySqlHelper.MakeInParam("?Title", MySqlDbType.VarChar, 100, Title),
                                      MySqlHelper.MakeInParam("?Content", MySqlDbType.Text, 0, Content),
                                      MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId),
                                      MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, MemberId)
                                  };
            // MemberId in the where clause limits the edit to the member's own note: a matching
            // AutoId owned by another member changes nothing and returns 0.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_SiteNote set [Title]=?Title,[Content]=?Content where [AutoId]=?AutoId and [MemberId]=?MemberId", para);
        }

        public int EditReSiteNoteIsOld(int AutoId, string MemberId)
        {
            MySqlParameter[] para = {
                                      MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId),
                                      MySqlHelper.MakeInParam("?MemberId", MySqlDbType.VarChar, 50, MemberId)
                                  };
            // Sets IsOld to 1 under the same AutoId plus MemberId owner check, so the result is 0
            // when either does not match.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_ReSiteNote set [IsOld]=1 where [AutoId]=?AutoId and [MemberId]=?MemberId", para);
        }
    }
}
