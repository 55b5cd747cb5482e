/*
 * Holds the numbers and prebuilt link strings for one page of a static front-end listing.
 */
namespace MisaZo.Common
{
    /// <summary>
    /// 前台静态分页信息(由HtmlPager生成)
    /// </summary>
    public class Pager
    {
        public int RecordCount { get; set; }
        public int PageSize { get; set; }
        public int PageIndex { get; set; }
        public int PageCount { get; set; }
        public string FristPage { get; set; }
        public string PrevPage { get; set; }
        public string ListPage { get; set; }
        public string NextPage { get; set; }
        public string LastPage { get; set; }
    }
}
