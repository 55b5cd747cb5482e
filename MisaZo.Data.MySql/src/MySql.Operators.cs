/*
 * Reads one department's [ParentIdList] value as a string, looked up by [AutoId] in
 * MisaZo_Department.
 */
using System.Text;
using MySql.Data.MySqlClient;
using MisaZo.Common;

namespace MisaZo.Data
{
    public partial class MySql
    {
        /// <summary>
        /// 获取部门的上级部门Id集
        /// </summary>
        public string GetDepartmentParentIdList(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select [ParentIdList] from MisaZo_Department where [AutoId]=?AutoId");
            MySqlParameter[] param = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, AutoId) };
            object result = MySqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), param);
            // A null first cell gives string.Empty. A database null also becomes an empty string,
            // because DBNull.ToString returns one.
            return result == null ? string.Empty : result.ToString();
        }
    }
}
