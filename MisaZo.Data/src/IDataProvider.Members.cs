/*
 * Declares back-office calls on recharge cards and point logs: add, edit, fetch and delete cards,
 * search both tables, and delete log entries.
 */
using System;
using System.Data;
using MisaZo.Entity;

namespace MisaZo.Data
{
    /// <summary>
    /// 数据访问接口：后台会员管理(充值卡、积分日志)
    /// </summary>
    public partial interface IDataProvider
    {
        int AddRechargeCard(RechargeCard rc);
        int EditRechargeCard(RechargeCard rc);
        int DelRechargeCard(int AutoId);
        DataSet GetRechargeCard(int AutoId);
        DataSet SearchRechargeCard(RechargeCard rc);
        DataSet SearchPointLog(PointLog pl);
        int DelPointLog(int AutoId);
    }
}
