/*
 * Builds an indented department tree for display. GetDepartmentInfo loads every department in one
 * query, and DepInfoNode then recursively copies the rows into a new table in parent-before-child
 * order, with a prefix on each name that shows its depth. GetDepartmentParentIdList forwards to
 * the provider.
 */
using System;
using System.Data;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Data;
using MisaZo.Plugin;
using System.Web.UI.WebControls;

namespace MisaZo.Logic
{
    public partial class Shop
    {
        /// <summary>
        /// 部门树形列表：全部部门按上下级顺序排列，部门名称按层级缩进(同GetDepName)
        /// </summary>
        public static DataTable GetDepartmentInfo()
        {
            Department d = new Department();
            d.ColumnList = "*";
            d.PageIndex = 0;
            DataTable dt = GetDepartment(d).Tables[0];
            // Clone copies only the columns, so the tree starts empty and rows are appended in
            // display order.
            DataTable tree = dt.Clone();
            DepInfoNode(0, dt, "├", tree);
            return tree;
        }

        private static void DepInfoNode(int parentid, DataTable dt, string blank, DataTable tree)
        {
            foreach (DataRow item in dt.Select("ParentDepId= " + parentid, "AutoId"))
            {
                DataRow row = tree.Rows.Add(item.ItemArray);
                row["DepName"] = blank + item["DepName"].ToString();
                // Top-level rows get "├" and their children get "....". Each deeper level adds "─"
                // to its parent's prefix, so a third-level name starts with "....─". Rows are
                // visited in AutoId order under each parent.
                DepInfoNode(Util.ChangeStrToInt(item["AutoId"].ToString()), dt, parentid == 0 ? "...." : blank + "─", tree);
            }
        }

        /// <summary>
        /// 获取部门的上级部门Id集
        /// </summary>
        public static string GetDepartmentParentIdList(int AutoId)
        {
            return provider.GetDepartmentParentIdList(AutoId);
        }
    }
}
