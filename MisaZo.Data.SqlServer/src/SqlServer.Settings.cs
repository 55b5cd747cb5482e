/*
 * Stores site templates and keeps a single current template through the [InUse] flag. Adding or
 * editing a template marked in use first clears the flag on every row, then writes the template
 * with its own flag. As a result, that template is the flagged row once the call ends. Editing
 * also rejects a name already held by a different row before anything is written. Listing is paged
 * by AutoId, and the current template is read as the first in-use row.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Data
{
    public partial class SqlServer
    {
        #region 网站模板
        /// <summary>
        /// A template added as in use first takes the in-use flag off the others.
        /// </summary>
        public int AddTemplate(Templates t)
        {
            // The reset and the insert are separate statements, so if the insert does not succeed,
            // the flags already cleared stay cleared.
            if (t.InUse)
            {
                SqlParameter[] reset = { SqlHelper.MakeInParam("@InUse",SqlDbType.Bit,2,false) };
                SqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_Templates set [InUse]=@InUse", reset);
            }
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_Templates([TempName],[Path],[Author],[ForFree],[InUse]) values(@TempName,@Path,@Author,@ForFree,@InUse)");
            SqlParameter[] param = {
                SqlHelper.MakeInParam("@TempName",SqlDbType.NVarChar,50,t.TempName),
                SqlHelper.MakeInParam("@Path",SqlDbType.NVarChar,200,t.Path),
                SqlHelper.MakeInParam("@Author",SqlDbType.NVarChar,50,t.Author),
                SqlHelper.MakeInParam("@ForFree",SqlDbType.Bit,2,t.ForFree),
                SqlHelper.MakeInParam("@InUse",SqlDbType.Bit,2,t.InUse)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// -10 when another template has the name; in use takes the flag off the others.
        /// </summary>
        public int EditTemplate(Templates t)
        {
            SqlParameter[] check = {
                SqlHelper.MakeInParam("@TempName",SqlDbType.NVarChar,50,t.TempName),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,t.AutoId)
            };
            // The query leaves out the row being edited, so keeping a template's own name passes.
            // Example: renaming row 2 to a name held by row 5 gives a count of 1 and returns -10
            // with no change made.
            object val = SqlHelper.RunParamedSqlGetFirstCellValue("select count(*) from MisaZo_Templates where [TempName]=@TempName and [AutoId]<>@AutoId", check);
            if (val != null && (int)val > 0)
            {
                return -10;
            }
            // The reset also clears the edited row, and the update below sets its flag again from
            // t.InUse. Marking a template as not in use skips the reset, so editing the current
            // template with InUse false leaves no template flagged.
            if (t.InUse)
            {
                SqlParameter[] reset = { SqlHelper.MakeInParam("@InUse",SqlDbType.Bit,2,false) };
                SqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_Templates set [InUse]=@InUse", reset);
            }
            builder = new StringBuilder();
            builder.Append("update MisaZo_Templates set [TempName]=@TempName,[Path]=@Path,[Author]=@Author,[ForFree]=@ForFree,[InUse]=@InUse where [AutoId]=@AutoId");
            SqlParameter[] param = {
                SqlHelper.MakeInParam("@TempName",SqlDbType.NVarChar,50,t.TempName),
                SqlHelper.MakeInParam("@Path",SqlDbType.NVarChar,200,t.Path),
                SqlHelper.MakeInParam("@Author",SqlDbType.NVarChar,50,t.Author),
                SqlHelper.MakeInParam("@ForFree",SqlDbType.Bit,2,t.ForFree),
                SqlHelper.MakeInParam("@InUse",SqlDbType.Bit,2,t.InUse),
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,t.AutoId)
            };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        public int DelTemplate(int AutoId)
        {
            SqlParameter[] param = { SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId) };
            return SqlHelper.RunParamedSqlReturnAffectedRowNum("delete from MisaZo_Templates where [AutoId]=@AutoId", param);
        }
        public DataSet GetTemplate(Templates t)
        {
            return SqlHelper.RunParamedSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_Templates", t.ColumnList, null, t.PageSize, t.PageIndex, "[AutoId]"), null);
        }
        public DataSet GetTemplate(int AutoId)
        {
            SqlParameter[] param = { SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId) };
            return SqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_Templates where [AutoId]=@AutoId", param);
        }
        /// <summary>
        /// Requests page 1 with a page size of 1, sorted by [AutoId] and filtered to rows whose
        /// InUse is true, so a single row is expected back even if several rows are flagged.
        /// </summary>
        public DataSet GetCurrentInUseTemplate()
        {
            SqlParameter[] param = { SqlHelper.MakeInParam("@InUse",SqlDbType.Bit,2,true) };
            return SqlHelper.RunParamedSqlGetDataSet(SqlHelper.SqlBuilder("MisaZo_Templates", "*", " and [InUse]=@InUse", 1, 1, "[AutoId]"), param);
        }
        #endregion
    }
}
