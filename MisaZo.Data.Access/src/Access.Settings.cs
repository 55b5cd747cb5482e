/*
 * Manages site templates in MisaZo_Templates: adding, editing, deleting and reading them. Before a
 * template flagged as in use is written, the InUse flag is cleared on every row. Reads come either
 * as a page built by AccessHelper.SqlBuilder or as a single row by AutoId, and
 * GetCurrentInUseTemplate reads the flagged one.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Data
{
    public partial class Access
    {
        #region 网站模板
        /// <summary>
        /// A template added as in use first takes the in-use flag off the others.
        /// </summary>
        public int AddTemplate(Templates t)
        {
            // The reset runs before the insert because it clears every row; if it ran afterwards,
            // it would also clear the new template.
            if (t.InUse)
            {
                OleDbParameter[] reset = { AccessHelper.MakeInParam("@InUse",OleDbType.Boolean,2,false) };
                AccessHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_Templates set [InUse]=@InUse", reset);
            }
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_Templates([TempName],[Path],[Author],[ForFree],[InUse]) values(@TempName,@Path,@Author,@ForFree,@InUse)");
            OleDbParameter[] param = {
                AccessHelper.MakeInParam("@TempName",OleDbType.VarChar,50,t.TempName),
                AccessHelper.MakeInParam("@Path",OleDbType.VarChar,200,t.Path),
                AccessHelper.MakeInParam("@Author",OleDbType.VarChar,50,t.Author),
                AccessHelper.MakeInParam("@ForFree",OleDbType.Boolean,2,t.ForFree),
                AccessHelper.MakeInParam("@InUse",OleDbType.Boolean,2,t.InUse)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// -10 when another template has the name; in use takes the flag off the others.
        /// </summary>
        public int EditTemplate(Templates t)
        {
            OleDbParameter[] check = {
                AccessHelper.MakeInParam("@TempName",OleDbType.VarChar,50,t.TempName),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,t.AutoId)
            };
            // The name check skips the row's own AutoId, so saving a template under its unchanged
            // name passes. For example, renaming template 4 to a name held by template 7 returns
            // -10 with nothing written.
            object val = AccessHelper.RunParamedSqlGetFirstCellValue("select count(*) from MisaZo_Templates where [TempName]=@TempName and [AutoId]<>@AutoId", check);
            if (val != null && (int)val > 0)
            {
                return -10;
            }
            // The flag reset comes only after the name check, so a rejected edit leaves the
            // current in-use template as it was.
            if (t.InUse)
            {
                OleDbParameter[] reset = { AccessHelper.MakeInParam("@InUse",OleDbType.Boolean,2,false) };
                AccessHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_Templates set [InUse]=@InUse", reset);
            }
            builder = new StringBuilder();
            builder.Append("update MisaZo_Templates set [TempName]=@TempName,[Path]=@Path,[Author]=@Author,[ForFree]=@ForFree,[InUse]=@InUse where [AutoId]=@AutoId");
            // AutoId is last in this array because it is last in the SQL, and OleDb binds by
            // position.
            OleDbParameter[] param = {
                AccessHelper.MakeInParam("@TempName",OleDbType.VarChar,50,t.TempName),
                AccessHelper.MakeInParam("@Path",OleDbType.VarChar,200,t.Path),
                AccessHelper.MakeInParam("@Author",OleDbType.VarChar,50,t.Author),
                AccessHelper.MakeInParam("@ForFree",OleDbType.Boolean,2,t.ForFree),
                AccessHelper.MakeInParam("@InUse",OleDbType.Boolean,2,t.InUse),
                AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,t.AutoId)
            };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// Deletes by AutoId and returns the rows removed, which is 0 for an unknown id. No other
        /// template is given the in-use flag here.
        /// </summary>
        public int DelTemplate(int AutoId)
        {
            OleDbParameter[] param = { AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId) };
            return AccessHelper.RunParamedSqlReturnAffectedRowNum("delete from MisaZo_Templates where [AutoId]=@AutoId", param);
        }
        public DataSet GetTemplate(Templates t)
        {
            // Passes no filter and no parameters; t.ColumnList, PageSize and PageIndex shape the
            // page, which is ordered by [AutoId].
            return AccessHelper.RunParamedSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_Templates", t.ColumnList, null, t.PageSize, t.PageIndex, "[AutoId]"), null);
        }
        public DataSet GetTemplate(int AutoId)
        {
            OleDbParameter[] param = { AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId) };
            return AccessHelper.RunParamedSqlGetDataSet("select * from MisaZo_Templates where [AutoId]=@AutoId", param);
        }
        public DataSet GetCurrentInUseTemplate()
        {
            OleDbParameter[] param = { AccessHelper.MakeInParam("@InUse",OleDbType.Boolean,2,true) };
            // Asks SqlBuilder for page 1 with a page size of 1, using the condition fragment ' and
            // [InUse]=@InUse' bound to true. Only the first flagged row in [AutoId] ordering is
            // read.
            return AccessHelper.RunParamedSqlGetDataSet(AccessHelper.SqlBuilder("MisaZo_Templates", "*", " and [InUse]=@InUse", 1, 1, "[AutoId]"), param);
        }
        #endregion
    }
}
