/*
 * Declares template calls: add, edit and delete, fetch by entity or by AutoId, and read the
 * template currently in use.
 */
using System;
using System.Data;
using MisaZo.Entity;

namespace MisaZo.Data
{
    /// <summary>
    /// 数据访问接口：网站模板
    /// </summary>
    public partial interface IDataProvider
    {
        int AddTemplate(Templates t);
        int EditTemplate(Templates t);
        int DelTemplate(int AutoId);
        DataSet GetTemplate(Templates t);
        DataSet GetTemplate(int AutoId);
        DataSet GetCurrentInUseTemplate();
    }
}
