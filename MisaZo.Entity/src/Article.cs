/*
 * Holds one article record: identifier, title, type id and type name, content, two timestamps,
 * plus ColumnList and paging values, all as plain get/set properties over private fields. Nothing
 * is computed or validated. Strings start empty, PageIndex and PageSize start at 1, and both
 * DateTime fields start at DateTime.MinValue.
 */
using System;
namespace MisaZo.Entity
{
    #region Article实体类
    /// <summary>
    /// Article实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class Article
    {
        #region Model
        private int _AutoId;
        private string _Title = string.Empty;
        private int _TypeId;
        /// <summary>
        /// Neither timestamp is set automatically. Both stay at DateTime.MinValue until a caller
        /// assigns them.
        /// </summary>
        private System.DateTime _AddingTime;
        private System.DateTime _AlertingTime;
        private string _Content = string.Empty;
        private string _ColumnList = string.Empty;
        private int _PageIndex = 1;
        private int _PageSize = 1;
        /// <summary>
        /// TypeName is stored separately from TypeId, and nothing here keeps the two in step.
        /// </summary>
        private string _TypeName=string.Empty;
        public Article()
        { }
        /// <summary>
        /// Sets only AutoId. For example, new Article(12) has AutoId 12, TypeId 0 and an empty
        /// Title.
        /// </summary>
        public Article(int AutoId)
        {
            _AutoId = AutoId;
        }
        public string TypeName
        {
            get
            {
                return _TypeName;
            }
            set
            {
                _TypeName = value;
            }
        }
        #region -1
        /// <summary>
        /// AutoId
        /// </summary>
        public int AutoId
        {
            set { _AutoId = value; }
            get { return _AutoId; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// TypeId
        /// </summary>
        public int TypeId
        {
            set { _TypeId = value; }
            get { return _TypeId; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Title
        /// </summary>
        public string Title
        {
            set { _Title = value; }
            get { return _Title; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// Content
        /// </summary>
        public string Content
        {
            set { _Content = value; }
            get { return _Content; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// AddingTime
        /// </summary>
        public System.DateTime AddingTime
        {
            set { _AddingTime = value; }
            get { return _AddingTime; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// AlertingTime
        /// </summary>
        public System.DateTime AlertingTime
        {
            set { _AlertingTime = value; }
            get { return _AlertingTime; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// 栏目列表
        /// </summary>
        public string ColumnList
        {
            set { _ColumnList = value; }
            get { return _ColumnList; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// 页码索引
        /// </summary>
        public int PageIndex
        {
            // No range check is made, so 0 or a negative page index is kept as given.
            set { _PageIndex = value; }
            get { return _PageIndex; }
        }
        #endregion -1
        #region -1
        /// <summary>
        /// 每页显示行数
        /// </summary>
        public int PageSize
        {
            // Starts at 1 and accepts any int, including 0.
            set { _PageSize = value; }
            get { return _PageSize; }
        }
        #endregion -1
        #endregion Model
    }
    #endregion Article实体类
}
