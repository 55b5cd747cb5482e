/*
 * Declares storefront keyword calls: add a keyword, check whether it exists, fetch it, and handle
 * its query count.
 */
using System;
using System.Data;
using MisaZo.Entity;

namespace MisaZo.Data
{
    /// <summary>
    /// 前台商品搜索：搜索关键字
    /// </summary>
    public partial interface IDataProvider
    {
        int AddQueryWords(QueryWords qw);
        int CheckQueryWordsExists(string keyWords);
        DataSet GetQueryWords(string keyWords);
        int HandleQueryNum(QueryWords qw);
    }
}
