/*
 * Reads and writes rows of the MisaZo_Gift table through MySqlHelper. Each method rebuilds the
 * shared builder field and passes values as ?-prefixed MySqlParameter objects, except the column
 * list in SearchGift, which goes into the text directly. Insert and update stamp the current time
 * themselves, so callers never supply AddingTime or AlteringTime. Delete and the single-row read
 * key on AutoId, while the list read and the search filter by Languages. Since builder is replaced
 * at the start of every method, no call depends on an earlier one.
 */
using System;
using System.Text;
using System.Data;
using MySql.Data.MySqlClient;
using MisaZo.Entity;
using System.Collections;
using MisaZo.Common;
using System.Web;

namespace MisaZo.Data
{
    public partial class MySql
    {
        /// <summary>
        /// 增加礼品
        /// </summary>
        public int AddGift(Gift g)
        {
            // Every column comes from the caller's Gift except AddingTime, which is DateTime.Now
            // at the moment of the call; AutoId is not in the insert column list.
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_Gift([GiftName],[Description],[AddingTime],[Quantity],[Remarks],[SmallPicPath],[BigPicPath],[Languages])");
            builder.Append("values(?GiftName,?Description,?AddingTime,?Quantity,?Remarks,?SmallPicPath,?BigPicPath,?Languages)");
            MySqlParameter[] sp ={MySqlHelper.MakeInParam("?GiftName",MySqlDbType.VarChar,50,g.GiftName),
                                  MySqlHelper.MakeInParam("?Description",MySqlDbType.Text,16,g.Description),
                                  MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,4,DateTime.Now),
                                  MySqlHelper.MakeInParam("?Quantity",MySqlDbType.Decimal,9, g.Quantity),
                                  MySqlHelper.MakeInParam("?Remarks",MySqlDbType.VarChar,200,g.Remarks),
                                  MySqlHelper.MakeInParam("?smallPicPath",MySqlDbType.VarChar,100,g.SmallPicPath),
                                  MySqlHelper.MakeInParam("?BigPicPath",MySqlDbType.VarChar,100,g.BigPicPath),
                                  MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,g.Languages)};
            // The helper's integer result is handed back unchanged as this method's result.
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sp);
        }
        /// <summary>
        /// 编辑礼品
        /// </summary>
        public int EditGift(Gift g)
        {
            builder = new StringBuilder();
            // Languages and AddingTime are not in the SET list, so an edit never changes a gift's
            // language or its added time; the other listed columns are all overwritten from g.
            builder.Append("update MisaZo_Gift set [GiftName]=?GiftName,[Description]=?Description,[AlteringTime]=?AlteringTime,[Quantity]=?Quantity,[Remarks]=?Remarks,[SmallPicPath]=?SmallPicPath,[BigPicPath]=?BigPicPath where [AutoId]=?AutoId");
            MySqlParameter[] sp ={MySqlHelper.MakeInParam("?GiftName",MySqlDbType.VarChar,50,g.GiftName),
                                  MySqlHelper.MakeInParam("?Description",MySqlDbType.Text,16,g.Description),
                                  MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,4,DateTime.Now),
                                  MySqlHelper.MakeInParam("?Quantity",MySqlDbType.Decimal,9, g.Quantity),
                                  MySqlHelper.MakeInParam("?Remarks",MySqlDbType.VarChar,200,g.Remarks),
                                  MySqlHelper.MakeInParam("?smallPicPath",MySqlDbType.VarChar,100,g.SmallPicPath),
                                  MySqlHelper.MakeInParam("?BigPicPath",MySqlDbType.VarChar,100,g.BigPicPath),
                                  MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,g.AutoId)};
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sp);
        }
        /// <summary>
        /// 删除礼品
        /// </summary>
        public int DelGift(Gift g)
        {
            builder = new StringBuilder();
            // Only g.AutoId is read; every other field of the passed Gift is ignored.
            builder.Append("delete from MisaZo_Gift where [AutoId]=?AutoId");
            MySqlParameter[] sp = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, g.AutoId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sp);
        }
        /// <summary>
        /// 得到指定礼品信息
        /// </summary>
        public DataSet GetGift(Gift g)
        {
            builder = new StringBuilder();
            // All columns of the rows whose AutoId equals g.AutoId come back in one DataSet.
            builder.Append("select * from MisaZo_Gift where [AutoId]=?AutoId");
            MySqlParameter[] sp = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, g.AutoId) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), sp);
        }
        /// <summary>
        /// 得到所有礼品信息
        /// </summary>
        public DataSet GetGift(string Languages)
        {
            builder = new StringBuilder();
            // Only rows whose Languages equals the argument exactly are returned, newest first by
            // descending AutoId.
            builder.Append("select * from MisaZo_Gift where [Languages]=?Languages order by [AutoId] desc");
            MySqlParameter[] sp = { MySqlHelper.MakeInParam("?Languages", MySqlDbType.VarChar, 20, Languages) };
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), sp);
        }
        public DataSet GetGift()
        {
            // Uses the same ordering as the Languages overload but has no filter, so rows of every
            // language are returned.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_Gift order by [AutoId] desc");
        }
        /// <summary>
        /// 搜索礼品
        /// </summary>
        public DataSet SearchGift(Gift g)
        {
            builder = new StringBuilder();
            // g.ColumnList is placed into the select text as given, so it must already be a valid
            // column list such as *; the Languages condition is always applied.
            builder.Append("select " + g.ColumnList + " from MisaZo_Gift where [Languages] = ?languages");
            ArrayList list = new ArrayList();
            list.Add(MySqlHelper.MakeInParam("?languages", MySqlDbType.VarChar, 20, g.Languages));
            // A null GiftName skips the name filter; for GiftName "rose" the condition becomes
            // like '%rose%', matching any name that contains it.
            if (g.GiftName != null)
            {
                builder.Append(" and [GiftName] like concat('%',?GiftName,'%')");
                list.Add(MySqlHelper.MakeInParam("?GiftName", MySqlDbType.VarChar, 50, g.GiftName));
            }
            // The ArrayList becomes a typed array because the helper takes MySqlParameter[];
            // parameters keep the order in which their conditions were appended.
            MySqlParameter[] sp = (MySqlParameter[])list.ToArray(typeof(MySqlParameter));
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(), sp);
        }
    }
}
