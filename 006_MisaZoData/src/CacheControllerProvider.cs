using System.Web;
using System.Data.SqlClient;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Data;
namespace MisaZo.Data
{
}
