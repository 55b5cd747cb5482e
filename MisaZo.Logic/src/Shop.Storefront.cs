/*
 * Front-end search-keyword handling: keywords are recorded and counted through the provider, and
 * GetQueryWords builds the autocomplete text for a typed prefix.
 */
using System;
using System.Data;
using System.Text;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Data;

namespace MisaZo.Logic
{
    /// <summary>
    /// 前台商品搜索：搜索关键字
    /// </summary>
    public partial class Shop
    {
        #region 搜索关键字
        public static int AddQueryWords(QueryWords qw)
        {
            return provider.AddQueryWords(qw);
        }

        public static int CheckQueryWordsExists(string keyWords)
        {
            return provider.CheckQueryWordsExists(keyWords);
        }

        /// <summary>
        /// 自动完成：以keyWords开头的关键字，每行一个
        /// </summary>
        public static string GetQueryWords(string keyWords)
        {
            StringBuilder words = new StringBuilder();
            using (DataSet ds = provider.GetQueryWords(keyWords))
            {
                // When there are no matching rows, the result is an empty string.
                if (Util.CheckDataSet(ds))
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Every keyword, including the last, is followed by "\n", so rows "ab" and
                        // "abc" give "ab\nabc\n".
                        words.Append(dr["KeyWords"].ToString() + "\n");
                    }
                }
            }
            return words.ToString();
        }

        public static int HandleQueryNum(QueryWords qw)
        {
            return provider.HandleQueryNum(qw);
        }
        #endregion
    }
}
