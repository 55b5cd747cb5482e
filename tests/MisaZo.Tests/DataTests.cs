/*
 * Uses the data layer in-process: the provider factory must build the MySql class, and SqlBuilder
 * paging is checked on three login-log rows written under a fresh account name.
 */
using System;
using MisaZo.Data;
using MisaZo.Entity;
using MisaZo.Logic;
using Xunit;

namespace MisaZo.Tests
{
    public class DataTests
    {
        [Fact]
        public void Provider_IsTheOneDbTypeNames()
        {
            Assert.Equal("MisaZo.Data.MySql", Controller.CreateProvider().GetType().FullName);
        }

        [Fact]
        public void Paging_TakesThePageAsked_AndCountsAll()
        {
            Site.EnsureInstalled();
            string name = "pg" + Guid.NewGuid().ToString("N").Substring(0, 8);
            for (int i = 1; i <= 3; i++)
                Shop.AddLoginLog(new LoginLog { AccountId = name, LogResult = "r" + i, LogIp = "127.0.0.1", Languages = "", IsMember = false, OccuringTime = DateTime.Now });
            string where = " and [AccountId]='" + name + "'";
            // Three rows ordered by AutoId with two per page leave only r3 on page 2, as the
            // asserts expect.
            var page2 = MySqlHelper.RunSqlGetDataSet(MySqlHelper.SqlBuilder("MisaZo_LoginLog", "[LogResult]", where, 2, 2, "[AutoId]", true)).Tables[0];
            Assert.Equal(1, page2.Rows.Count);
            Assert.Equal("r3", page2.Rows[0][0]);
            // With count(*) and no sort column the same builder gives the total of all three rows,
            // not just one page's rows.
            Assert.Equal(3, Convert.ToInt32(MySqlHelper.RunSqlGetFirstCellValue(MySqlHelper.SqlBuilder("MisaZo_LoginLog", "count(*)", where, 2, 1, ""))));
        }
    }
}
