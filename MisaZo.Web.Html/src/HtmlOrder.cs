/*
 * Renders delivered, uncanceled, point-handled orders as an upward-scrolling HTML marquee that
 * pauses on mouse hover, one line per order showing its id and status name.
 */
using System.Data;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;

namespace MisaZo.Web.Html
{
    /// <summary>
    /// 订单相关
    /// </summary>
    public partial class HtmlOrder
    {
        /// <summary>
        /// 获取已完成的订单信息
        /// </summary>
        public static string GetFinishedOrderInfo()
        {
            OrderInfo info = new OrderInfo();
            info.IsDeliveried = true;
            info.IsCanceled = false;
            info.PointHandled = true;
            info.ColumnList = "[orderstatusid],[orderid]";
            // With page index 1, only the first 100 matching rows are listed; the rest never
            // appear.
            info.PageSize = 100;
            info.PageIndex = 1;
            StringBuilder ostr = new StringBuilder();
            using (DataSet ds1 = Shop.SearchOrderInfo(info))
            {
                // A failed data set check yields an empty string rather than an empty marquee.
                if (!Util.CheckDataSet(ds1))
                {
                    return ostr.ToString();
                }
                DataRow r = null;
                OrderStatus status = new OrderStatus();
                ostr.Append("<marquee scrolldelay=\"100\" onmouseover='this.stop();' onmouseout='this.start()' direction='up'>");
                for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                {
                    r = ds1.Tables[0].Rows[i];
                    ostr.Append(r["orderid"].ToString());
                    ostr.Append(" - ");
                    // The stored status id is parsed from text, then mapped to its display name.
                    ostr.Append(Shop.GetStatusName(Util.ChangeStrToInt(r["orderstatusid"].ToString())));
                    // The break keeps one order per line in the scroll.
                    ostr.Append("<br/>\r\n");

                }
                ostr.Append("</marquee>");
            }
            return ostr.ToString();
        }
    }

}
