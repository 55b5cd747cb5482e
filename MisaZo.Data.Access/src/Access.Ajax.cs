/*
 * Runs the small parameterized OLE DB statements behind the Ajax calls against the Access
 * database, each through AccessHelper. It looks up nav types by route, lists pickup regions for a
 * city, and reads a product's sale lines and approved inquiries. It also updates an order's member
 * remarks and a member's own site notes and replies. Queries return a DataSet; updates return the
 * number of rows changed.
 */
using System;
using System.Data;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using System.Data.OleDb;

namespace MisaZo.Data
{
    /// <summary>
    /// 前台及后台Ajax处理：导航路由验证、城市区域、商品成交记录
    /// </summary>
    public partial class Access
    {
        public DataSet GetNavTypeByRouteName(string routeName)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@UrlToNav", OleDbType.VarChar, 100, routeName) };
            // Matches UrlToNav exactly against the route name; the 100 passed to MakeInParam is
            // the parameter size.
            return AccessHelper.RunParamedSqlGetDataSet("select [AutoId],[NavName],[UrlToNav] from MisaZo_NavType where [UrlToNav]=@UrlToNav", para);
        }

        public DataSet GetCityAreaListByCityName(string cityName)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@CityName", OleDbType.VarChar, 50, cityName) };
            // DISTINCT with the alias lists each region of the city once, sorted, under the column
            // name CityArea.
            return AccessHelper.RunParamedSqlGetDataSet("select distinct [Region] as CityArea from MisaZo_PickUpPlace where [CityName]=@CityName order by [Region]", para);
        }

        public DataSet GetTransActionRecord(int proId)
        {
            // The builder is replaced on each call, so SQL appended by an earlier call on this
            // instance is not carried over.
            builder = new StringBuilder();
            // The member id comes from the order header, while price, quantity and time come from
            // the detail line. The inner join drops detail rows whose order no longer exists.
            builder.Append("select MisaZo_OrderInfo.[MemberId],MisaZo_OrderDetails.[UnitPrice],MisaZo_OrderDetails.[ItemNum],MisaZo_OrderDetails.[AddingTime]");
            builder.Append(" from MisaZo_OrderDetails inner join MisaZo_OrderInfo on MisaZo_OrderDetails.[OrderAutoId]=MisaZo_OrderInfo.[AutoId]");
            builder.Append(" where MisaZo_OrderDetails.[ProId]=@ProId order by MisaZo_OrderDetails.[AddingTime] desc");
            OleDbParameter[] para = { AccessHelper.MakeInParam("@ProId", OleDbType.Integer, 4, proId) };
            return AccessHelper.RunParamedSqlGetDataSet(builder.ToString(), para);
        }

        public DataSet GetProInquiryByProId(int proId)
        {
            OleDbParameter[] para = { AccessHelper.MakeInParam("@ProId", OleDbType.Integer, 4, proId) };
            // Only inquiries that are checked and not shielded are returned, newest first by
            // AutoId.
            return AccessHelper.RunParamedSqlGetDataSet("select * from MisaZo_ProInquiry where [ProId]=@ProId and [IsChecked]=true and [IsShielded]=false order by [AutoId] desc", para);
        }

        public int EditOrderMemberRemarks(int AutoId, string MemberRemarks)
        {
            // The OLE DB provider for Access binds parameters by position, not by name, so
            // MemberRemarks comes before AutoId here, as in the SQL; in the other order the id
            // would be written into the remarks.
            OleDbParameter[] para = {
                                      AccessHelper.MakeInParam("@MemberRemarks", OleDbType.VarChar, 200, MemberRemarks),
                                      AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId)
                                  };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_OrderInfo set [MemberRemarks]=@MemberRemarks where [AutoId]=@AutoId", para);
        }

        public int EditSiteNote(int AutoId, string MemberId, string Title, string Content)
        {
            // Also positional: Title, Content, AutoId and MemberId follow the order of the
            // placeholders in the UPDATE.
            OleDbParameter[] para = {
                                      AccessHelper.MakeInParam("@Title", OleDbType.VarChar, 100, Title),
                                      AccessHelper.MakeInParam("@Content", OleDbType.LongVarChar, 80000, Content),
                                      AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId),
                                      AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, MemberId)
                                  };
            // The MemberId condition limits the update to the member's own note, so the id of
            // another member's note changes nothing and returns 0.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_SiteNote set [Title]=@Title,[Content]=@Content where [AutoId]=@AutoId and [MemberId]=@MemberId", para);
        }

        public int EditReSiteNoteIsOld(int AutoId, string MemberId)
        {
            OleDbParameter[] para = {
                                      AccessHelper.MakeInParam("@AutoId", OleDbType.Integer, 4, AutoId),
                                      AccessHelper.MakeInParam("@MemberId", OleDbType.VarChar, 50, MemberId)
                                  };
            // IsOld is set only when the reply's AutoId and MemberId both match; otherwise no row
            // changes and 0 is returned.
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_ReSiteNote set [IsOld]=true where [AutoId]=@AutoId and [MemberId]=@MemberId", para);
        }
    }
}
