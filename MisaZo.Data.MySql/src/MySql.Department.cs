/*
 * Creates, edits, deletes and lists rows of MisaZo_Department, where each row refers to a parent
 * through ParentDepId and also carries ParentIdList and RightsList. Writes use parameterized
 * statements built in the shared builder field and return the affected row count. Reads return
 * DataSets, either paged through MySqlHelper.SqlBuilder or as the whole table. Edit and delete
 * find their row by AutoId.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using MisaZo.Entity;
using MisaZo.Common;
using System.Web;

namespace MisaZo.Data
{
    public partial class MySql
    {
        /// <summary>
        /// The new row's Languages value is not taken from d. It comes from
        /// MisaZoCookie.ReadMemberLanguage, so the row is stored under the language that call
        /// returns.
        /// </summary>
        public int AddDepartment(Department d)
        {
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_Department([DepName],[ParentDepId],[ParentIdList],[RightsList],[Remarks],[Languages]) values(?DepName,?ParentDepId,?ParentIdList,?RightsList,?Remarks,?Languages)");
            MySqlParameter[] parameters = {
                                      MySqlHelper.MakeInParam("?DepName", MySqlDbType.VarChar, 50, d.DepName),
                                      MySqlHelper.MakeInParam("?ParentDepId", MySqlDbType.Int32, 4, d.ParentDepId),
                                      MySqlHelper.MakeInParam("?ParentIdList", MySqlDbType.VarChar, 200, d.ParentIdList),
                                      MySqlHelper.MakeInParam("?RightsList", MySqlDbType.Text, 80000, d.RightsList),
                                      MySqlHelper.MakeInParam("?Remarks", MySqlDbType.VarChar, 200, d.Remarks),
                                      MySqlHelper.MakeInParam("?Languages",MySqlDbType.VarChar,20,MisaZoCookie.ReadMemberLanguage())
                                  };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), parameters);
        }
        /// <summary>
        /// Languages is not in the SET list, so an edit keeps the row's language. AlteringTime is
        /// stamped with DateTime.Now. Every other listed column is overwritten from d, so d must
        /// carry the current values of any fields that are not being changed.
        /// </summary>
        public int EditDepartment(Department d)
        {
            builder = new StringBuilder();
            builder.Append("update MisaZo_Department set [DepName]=?DepName,[ParentDepId]=?ParentDepId,[ParentIdList]=?ParentIdList,[RightsList]=?RightsList,[Remarks]=?Remarks,[AlteringTime]=?AlteringTime where [AutoId]=?AutoId");
            MySqlParameter[] param =
            {
                MySqlHelper.MakeInParam("?DepName",MySqlDbType.VarChar,50,d.DepName),
                MySqlHelper.MakeInParam("?ParentDepId",MySqlDbType.Int32,4,d.ParentDepId),
                MySqlHelper.MakeInParam("?ParentIdList",MySqlDbType.VarChar,200,d.ParentIdList),
                MySqlHelper.MakeInParam("?RightsList",MySqlDbType.Text,80000,d.RightsList),
                MySqlHelper.MakeInParam("?Remarks",MySqlDbType.VarChar,500,d.Remarks),
                MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.DateTime,8,DateTime.Now),
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,d.AutoId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// Deletes only by AutoId. Rows whose ParentDepId points at the deleted row are not changed
        /// by this statement. Returns 0 for an unknown id.
        /// </summary>
        public int DelDepartment(Department d)
        {
            builder = new StringBuilder();
            builder.Append("delete from MisaZo_Department where [AutoId]=?AutoId");
            MySqlParameter[] param = { MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,d.AutoId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        public DataSet GetDepartment(Department d)
        {
            // The query text comes from SqlBuilder, built from the table name, d.ColumnList, null,
            // d.PageSize, d.PageIndex and the AutoId column. It is then run without bound
            // parameters.
            return MySqlHelper.RunSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_Department", d.ColumnList, null, d.PageSize, d.PageIndex, "[AutoId]"));
        }
        public DataSet GetDepartment()
        {
            // Returns every department, highest AutoId first, with no paging and no language
            // filter.
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_Department order by [AutoId] desc");
        }
        /// <summary>
        /// Searching returns null, as in the other providers.
        /// </summary>
        public DataSet SearchDepartment(Department d)
        {
            return null;
        }
    }
}
