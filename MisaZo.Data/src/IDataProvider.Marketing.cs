/*
 * Declares back-office calls on search keywords: list by entity, and fetch, update or delete by
 * AutoId.
 */
using System;
using System.Data;
using MisaZo.Entity;

namespace MisaZo.Data
{
    /// <summary>
    /// 数据访问接口：后台搜索关键字管理
    /// </summary>
    public partial interface IDataProvider
    {
        DataSet GetQueryWords(QueryWords qw);
        DataSet GetQueryWords(int AutoId);
        int UpdateQueryWords(QueryWords qw);
        int DelQueryWords(int AutoId);
    }
}
