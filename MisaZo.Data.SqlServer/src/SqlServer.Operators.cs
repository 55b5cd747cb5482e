/*
 * Reads the stored [ParentIdList] text of one department by AutoId and returns it as a string,
 * giving an empty string instead of null when the lookup yields no value.
 */
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MisaZo.Common;

namespace MisaZo.Data
{
    public partial class SqlServer
    {
        /// <summary>
        /// 获取部门的上级部门Id集
        /// </summary>
        public string GetDepartmentParentIdList(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select [ParentIdList] from MisaZo_Department where [AutoId]=@AutoId");
            SqlParameter[] param =
            {
                SqlHelper.MakeInParam("@AutoId",SqlDbType.Int,4,AutoId)
            };
            object obj = SqlHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), param);
            return obj == null ? string.Empty : obj.ToString();
        }
    }
}
