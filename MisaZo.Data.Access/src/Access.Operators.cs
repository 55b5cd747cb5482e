/*
 * Reads the stored ParentIdList text of one department by its AutoId.
 */
using System.Text;
using System.Data.OleDb;
using MisaZo.Common;

namespace MisaZo.Data
{
    public partial class Access
    {
        /// <summary>
        /// 获取部门的上级部门Id集
        /// </summary>
        public string GetDepartmentParentIdList(int AutoId)
        {
            builder = new StringBuilder();
            builder.Append("select [ParentIdList] from MisaZo_Department where [AutoId]=@AutoId");
            OleDbParameter[] parms = { 
										 AccessHelper.MakeInParam("@AutoId",OleDbType.Integer,4,AutoId)
									 };
            object ob = AccessHelper.RunParamedSqlGetFirstCellValue(builder.ToString(), parms);
            // A null result becomes an empty string, so callers always get a string rather than
            // null.
            return ob != null ? ob.ToString() : string.Empty;
        }
    }
}
