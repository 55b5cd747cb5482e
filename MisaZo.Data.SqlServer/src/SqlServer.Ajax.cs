/*
 * Answers the site's Ajax data needs with one parameterized SQL statement per method, run through
 * SqlHelper. Reads return a DataSet: the navigation type for a route, a city's regions, a
 * product's sales records and its visible inquiries. Writes return the affected-row count: an
 * order's member remarks, a member's own site note, and a reply note's IsOld flag.
 */
using System;
using System.Data;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using System.Data.SqlClient;

namespace MisaZo.Data
{
    /// <summary>
    /// 前台及后台Ajax处理：导航路由验证、城市区域、商品成交记录
    /// </summary>
    public partial class SqlServer
    {
        public DataSet GetNavTypeByRouteName(string routeName)
        {
            // The lookup is an exact equality on UrlToNav, so the route name must match the stored
            // value as given.
            SqlParameter[] para = { SqlHelper.MakeInParam("@UrlToNav", SqlDbType.NVarChar, 100, routeName) };
            return SqlHelper.RunParamedSqlGetDataSet("select [AutoId],[NavName],[UrlToNav] from MisaZo_NavType where [UrlToNav]=@UrlToNav", para);
        }

        public DataSet GetCityAreaListByCityName(string cityName)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@CityName", SqlDbType.NVarChar, 50, cityName) };
            // distinct folds the pickup places of one region into a single row, sorted by Region;
            // callers read the column as CityArea.
            return SqlHelper.RunParamedSqlGetDataSet("select distinct [Region] as CityArea from MisaZo_PickUpPlace where [CityName]=@CityName order by [Region]", para);
        }

        public DataSet GetTransActionRecord(int proId)
        {
            // MemberId comes from the order header through OrderAutoId, and price, quantity and
            // time come from each detail line, so each matching detail line gives one row, newest
            // first.
            builder = new StringBuilder();
            builder.Append("select MisaZo_OrderInfo.[MemberId],MisaZo_OrderDetails.[UnitPrice],MisaZo_OrderDetails.[ItemNum],MisaZo_OrderDetails.[AddingTime]");
            builder.Append(" from MisaZo_OrderDetails inner join MisaZo_OrderInfo on MisaZo_OrderDetails.[OrderAutoId]=MisaZo_OrderInfo.[AutoId]");
            builder.Append(" where MisaZo_OrderDetails.[ProId]=@ProId order by MisaZo_OrderDetails.[AddingTime] desc");
            SqlParameter[] para = { SqlHelper.MakeInParam("@ProId", SqlDbType.Int, 4, proId) };
            return SqlHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        public DataSet GetProInquiryByProId(int proId)
        {
            SqlParameter[] para = { SqlHelper.MakeInParam("@ProId", SqlDbType.Int, 4, proId) };
            // Only inquiries that are checked and not shielded are listed, newest AutoId first.
            return SqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_ProInquiry where [ProId]=@ProId and [IsChecked]=1 and [IsShielded]=0 order by [AutoId] desc", para);
        }

        public int EditOrderMemberRemarks(int AutoId, string MemberRemarks)
        {
            SqlParameter[] para = {
                                      SqlHelper.MakeInParam("@MemberRemarks", SqlDbType.NVarChar, 200, MemberRemarks),
                                      SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId)
                                  };
            // Returns 0 when no order has the AutoId.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_OrderInfo set [MemberRemarks]=@MemberRemarks where [AutoId]=@AutoId", para);
        }

        public int EditSiteNote(int AutoId, string MemberId, string Title, string Content)
        {
            SqlParameter[] para = {
                                      SqlHelper.MakeInParam("@Title", SqlDbType.NVarChar, 100, Title),
                                      SqlHelper.MakeInParam("@Content", SqlDbType.NText, 80000, Content),
                                      SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId),
                                      SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, MemberId)
                                  };
            // MemberId in the where clause limits the edit to the note's owner; a wrong member or
            // AutoId changes nothing and returns 0.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_SiteNote set [Title]=@Title,[Content]=@Content where [AutoId]=@AutoId and [MemberId]=@MemberId", para);
        }

        public int EditReSiteNoteIsOld(int AutoId, string MemberId)
        {
            SqlParameter[] para = {
                                      SqlHelper.MakeInParam("@AutoId", SqlDbType.Int, 4, AutoId),
                                      SqlHelper.MakeInParam("@MemberId", SqlDbType.NVarChar, 50, MemberId)
                                  };
            // Same owner check as EditSiteNote; this method only ever sets IsOld to 1.
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_ReSiteNote set [IsOld]=1 where [AutoId]=@AutoId and [MemberId]=@MemberId", para);
        }
    }
}
