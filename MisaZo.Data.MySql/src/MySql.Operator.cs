/*
 * Manages operator accounts in MisaZo_Operator through MySqlHelper, with each method replacing the
 * shared builder field with fresh SQL and passing values as parameters. Add and edit stamp
 * AddingTime or AlteringTime with DateTime.Now, and edit and delete locate the row by AutoId.
 * Delete also leaves alone the row whose AccountId is 'admin'. Lists come whole or paged through
 * MySqlHelper.SqlBuilder, and SearchOperator builds its where clause from whichever search fields
 * are non-empty.
 */
using System;
using System.Text;
using System.Data;
using MySql.Data.MySqlClient;
using MisaZo.Entity;
using MisaZo.Common;
using System.Collections;
using System.Web;

namespace MisaZo.Data
{
    public partial class MySql
    {
        /// <summary>
        /// 添加操作员
        /// </summary>
        public int AddOperator(Operator op)
        {
            // Every column comes from op except AddingTime, which is DateTime.Now; AccountId is
            // written only here, since the edit statement does not include it.
            builder = new StringBuilder();
            builder.Append("insert into MisaZo_Operator([AccountId],[Password],[Name],[Email],[CellPhone],[RightsList],[Remarks],[AddingTime])");
            builder.Append(" values(?AccountId,?Password,?Name,?Email,?CellPhone,?RightsList,?Remarks,?AddingTime)");
            MySqlParameter[] sp ={MySqlHelper.MakeInParam("?AccountId",MySqlDbType.VarChar,50,op.AccountId),
                MySqlHelper.MakeInParam("?Password",MySqlDbType.VarChar,100,op.Password),
		        MySqlHelper.MakeInParam("?Name",MySqlDbType.VarChar,50,op.Name),
		        MySqlHelper.MakeInParam("?Email",MySqlDbType.VarChar,50,op.Email),
		        MySqlHelper.MakeInParam("?CellPhone",MySqlDbType.VarChar,20,op.CellPhone),
		        MySqlHelper.MakeInParam("?RightsList",MySqlDbType.VarChar,1000,op.RightsList),
		        MySqlHelper.MakeInParam("?Remarks",MySqlDbType.VarChar,200,op.Remarks),
		        MySqlHelper.MakeInParam("?AddingTime",MySqlDbType.Date,4,DateTime.Now)};
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sp);
        }
        public int EditOperator(Operator op)
        {
            builder = new StringBuilder();
            // AccountId and AddingTime are absent from the SET list, so an operator's login name
            // and creation time survive every edit; the other listed columns are overwritten from
            // op.
            builder.Append("update MisaZo_Operator Set [Password]=?Password,[Name]=?Name,[Email]=?Email,[CellPhone]=?CellPhone,");
            builder.Append("[RightsList]=?RightsList,[Remarks]=?Remarks,[AlteringTime]=?ALteringTime where [AutoId]=?AutoId");
            MySqlParameter[] sp ={
		MySqlHelper.MakeInParam("?Password",MySqlDbType.VarChar,100,op.Password),
		MySqlHelper.MakeInParam("?Name",MySqlDbType.VarChar,50,op.Name),
		MySqlHelper.MakeInParam("?Email",MySqlDbType.VarChar,50,op.Email),
		MySqlHelper.MakeInParam("?CellPhone",MySqlDbType.VarChar,20,op.CellPhone),
		MySqlHelper.MakeInParam("?RightsList",MySqlDbType.VarChar,1000,op.RightsList),
		MySqlHelper.MakeInParam("?Remarks",MySqlDbType.VarChar,200,op.Remarks),
		MySqlHelper.MakeInParam("?AlteringTime",MySqlDbType.Date,4,DateTime.Now),
		MySqlHelper.MakeInParam("?AutoId",MySqlDbType.Int32,4,op.AutoId)};
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sp);
        }
        public int DelOperator(Operator op)
        {
            builder = new StringBuilder();
            // Because of the AccountId<>'admin' condition, a delete aimed at the admin row matches
            // nothing, so that account is kept whatever AutoId is passed.
            builder.Append("delete from MisaZo_Operator where AccountId<>'admin' and [AutoId]=?AutoId");
            MySqlParameter[] sp = { MySqlHelper.MakeInParam("?AutoId", MySqlDbType.Int32, 4, op.AutoId) };
            return MySqlHelper.RunParamedSqlReturnAffectedRowNum(builder.ToString(), sp);
        }
        /// <summary>
        /// 管理员列表(分页)
        /// </summary>
        public DataSet GetOperator(Operator op)
        {
            builder = new StringBuilder();
            // Paging works as in GetLoginLog: table, column list, a null argument, page size, page
            // index and [AutoId] go to SqlBuilder, and the resulting text runs unparameterised.
            builder.Append(MySqlHelper.SqlBuilder("MisaZo_Operator", op.ColumnList, null, op.PageSize, op.PageIndex, "[AutoId]"));
            return MySqlHelper.RunSqlGetDataSet(builder.ToString());

        }
        public DataSet GetOperator(string Languages)
        {
            builder = new StringBuilder();
            // Returns every operator row in the database's own order, with no where or order by
            // clause.
            builder.Append("select * from MisaZo_Operator");
            return MySqlHelper.RunSqlGetDataSet(builder.ToString());
        }
        public DataSet GetOperator()
        {
            return MySqlHelper.RunSqlGetDataSet("select * from MisaZo_Operator order by [AutoId] desc");
        }

        public DataSet SearchOperator(Operator o)
        {
            builder = new StringBuilder();
            ArrayList list = new ArrayList();
            // The 1=1 lets each later condition start with and; o.ColumnList is inserted into the
            // text as given.
            builder.Append("select " + o.ColumnList + " from MisaZo_Operator where 1=1");
            // Only an empty string skips this filter; AccountId and Email must match exactly,
            // while Name below matches by substring, so "Li" finds any name containing it.
            if (o.AccountId != "")
            {
                builder.Append(" and [AccountId]=?AccountId");
                list.Add(MySqlHelper.MakeInParam("?AccountId", MySqlDbType.VarChar, 50, o.AccountId));
            }
            if (o.Email != "")
            {
                builder.Append(" and [Email]=?Email");
                list.Add(MySqlHelper.MakeInParam("?Email", MySqlDbType.VarChar, 50, o.Email));
            }
            if (o.Name != "")
            {
                builder.Append(" and [Name] like concat('%',?Name,'%')");
                list.Add(MySqlHelper.MakeInParam("?Name", MySqlDbType.VarChar, 50, o.Name));
            }
            // DateTime.MinValue marks AddingTime as not set; any other value must equal the stored
            // AddingTime.
            if (!o.AddingTime.Equals(DateTime.MinValue))
            {
                builder.Append(" and [AddingTime]=?AddingTime");
                list.Add(MySqlHelper.MakeInParam("?AddingTime", MySqlDbType.Date, 8, o.AddingTime));
            }            
            MySqlParameter[] sp = (MySqlParameter[])list.ToArray(typeof(MySqlParameter));
            return MySqlHelper.RunParamedSqlGetDataSet(builder.ToString(),sp);
        }
    }
}
