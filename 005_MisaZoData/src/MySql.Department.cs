using System.Data;
using MySql.Data.MySqlClient;
using MisaZo.Entity;
using MisaZo.Common;
using System.Web;

namespace MisaZo.Data
{
    public partial class MySql
    {
        /// <summary>
        /// All department operations return fixed results and touch no table. The int methods
        /// always report 0, the same as "no row affected".
        /// </summary>
        public int AddDepartment(Department d)
        {
            return 0;
        }
        public int EditDepartment(Department d)
        {
            return 0;
        }
        public int DelDepartment(Department d)
        {
            return 0;
        }
        /// <summary>
        /// These return null rather than an empty DataSet, so callers must check for null before
        /// reading tables.
        /// </summary>
        public DataSet GetDepartment(Department d)
        {
            DataSet ds = null;
            return ds;
        }
        public DataSet GetDepartment()
        {
            DataSet ds = null;
            return ds;
        }
        public DataSet SearchDepartment(Department d)
        {
            DataSet ds = null;
            return ds;
        }
    }
}
