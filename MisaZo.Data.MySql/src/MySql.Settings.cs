/*
 * Data access for site templates in MisaZo_Templates, with the rule that marking a template in use
 * first clears [InUse] on every row. Add and edit run that clearing update and then their own
 * statement as two separate calls; edit also refuses a name already used by another row.
 * GetCurrentInUseTemplate reads the flagged template back through MySqlHelper.SqlBuilder.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using MisaZo.Entity;
using MisaZo.Common;

namespace MisaZo.Data
{
    public partial class MySql
    {
        #region 网站模板
        /// <summary>
        /// A template added as in use first takes the in-use flag off the others.
        /// </summary>
        public int AddTemplate(Templates t)
        {
            // The reset runs before the insert so that the new row ends up as the only one
            // flagged. If the insert then fails, no template is left in use.
            if (t.InUse)
            {
                MySqlParameter[] reset = { MySqlHelper.MakeInParam("?InUse",MySqlDbType.Bit,2,false) };
                MySqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_Templates set [InUse]=?InUse", reset);
            }
            builder = new StringBuilder();
            // When t.InUse is false, the new row is stored unflagged and the current template
            // keeps its flag.
            builder.Append("insert into MisaZo_Templates([TempName],[Path],[Author],[ForFree],[InUse]) values(?TempName,?Path,?Author,?ForFree,?InUse)");
            MySqlParameter[] param = {
                MySqlHelper.MakeInParam("?TempName",MySqlDbType.VarChar,50,t.TempName),
                MySqlHelper.MakeInParam("?Path",MySqlDbType.VarChar,200,t.Path),
                MySqlHelper.MakeInParam("?Author",MySqlDbType.VarChar,50,t.Author),
                MySqlHelper.MakeInParam("?ForFree",MySqlDbType.Bit,2,t.ForFree),
                MySqlHelper.MakeInParam("?InUse",MySqlDbType.Bit,2,t.InUse)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        /// <summary>
        /// -10 when another template has the name; in use takes the flag off the others.
        /// </summary>
        public int EditTemplate(Templates t)
        {
            MySqlParameter[] check = {
                MySqlHelper.MakeInParam("?TempName",MySqlDbType.VarChar,50,t.TempName),
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,t.AutoId)
            };
            // Excluding the row's own AutoId lets an edit keep its current name; only another row
            // with the same name counts as a clash.
            object val = MySqlHelper.RunParamedSqlGetFirstCellValue("select count(*) from MisaZo_Templates where [TempName]=?TempName and [AutoId]<>?AutoId", check);
            if (val != null && (int)val > 0)
            {
                // -10 is returned before anything is written, so a rejected edit leaves every row,
                // including the in-use flags, as it was.
                return -10;
            }
            // Clearing every row includes this one; the update below sets it again from t.InUse,
            // which is true here.
            if (t.InUse)
            {
                MySqlParameter[] reset = { MySqlHelper.MakeInParam("?InUse",MySqlDbType.Bit,2,false) };
                MySqlHelper.RunParamedSqlReturnAffectedRowNum("update MisaZo_Templates set [InUse]=?InUse", reset);
            }
            builder = new StringBuilder();
            builder.Append("update MisaZo_Templates set [TempName]=?TempName,[Path]=?Path,[Author]=?Author,[ForFree]=?ForFree,[InUse]=?InUse where [AutoId]=?AutoId");
            MySqlParameter[] param = {
                MySqlHelper.MakeInParam("?TempName",MySqlDbType.VarChar,50,t.TempName),
                MySqlHelper.MakeInParam("?Path",MySqlDbType.VarChar,200,t.Path),
                MySqlHelper.MakeInParam("?Author",MySqlDbType.VarChar,50,t.Author),
                MySqlHelper.MakeInParam("?ForFree",MySqlDbType.Bit,2,t.ForFree),
                MySqlHelper.MakeInParam("?InUse",MySqlDbType.Bit,2,t.InUse),
                MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,t.AutoId)
            };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), param);
        }
        public int DelTemplate(int AutoId)
        {
            MySqlParameter[] param = { MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum("delete from MisaZo_Templates where [AutoId]=?AutoId", param);
        }
        public DataSet GetTemplate(Templates t)
        {
            // No filter is applied. Paging comes from t and the order is fixed to [AutoId].
            return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_Templates", t.ColumnList, null, t.PageSize, t.PageIndex, "[AutoId]"), null);
        }
        public DataSet GetTemplate(int AutoId)
        {
            MySqlParameter[] param = { MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,AutoId) };
            return MySqlHelper.RunParamedSqlGetDataSet("select * from MisaZo_Templates where [AutoId]=?AutoId", param);
        }
        public DataSet GetCurrentInUseTemplate()
        {
            MySqlParameter[] param = { MySqlHelper.MakeInParam("?InUse",MySqlDbType.Bit,2,true) };
            // Page size 1 and page index 1 ask SqlBuilder for the first in-use row in [AutoId]
            // order, with all columns.
            return MySqlHelper.RunParamedSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_Templates", "*", " and [InUse]=?InUse", 1, 1, "[AutoId]"), param);
        }
        #endregion
    }
}
