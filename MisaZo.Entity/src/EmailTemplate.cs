/*
 * Carries an email template: name, content, a description of its symbols, language and two
 * timestamps. It also holds column, sort and paging settings used by list queries. Each property
 * just reads or writes its field, and no template text is parsed or substituted in this class.
 */
using System;

namespace MisaZo.Entity
{
    /// <summary>
    /// Email模版管理
    /// </summary>
    public class EmailTemplate
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public EmailTemplate() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="AutoId"></param> 
        public EmailTemplate(int AutoId)
        {
            // Only AutoId is set; every string stays string.Empty and both timestamps stay
            // DateTime.MinValue.
            this._AutoId = AutoId;
        }

        private int _AutoId;
        private string _Templatename = string.Empty;//模版名称
        /// <summary>
        /// Kept exactly as assigned; no substitution or parsing of the text happens here.
        /// </summary>
        private string _Templatecontent = string.Empty;//模版内容
        /// <summary>
        /// Both timestamps start at DateTime.MinValue and are not updated automatically when
        /// content or name changes.
        /// </summary>
        private DateTime _Addingtime;//添加时间
        private DateTime _Alteringtime;//修改时间
        /// <summary>
        /// Free text kept alongside the content; nothing here checks that it matches the symbols
        /// actually present in TemplateContent.
        /// </summary>
        private string _Symbolintroduction = string.Empty;//符号描述
        private string _languages = string.Empty;//语种

        /// <summary>
        /// 语种
        /// </summary>
        public string Languages
        {
            set { this._languages = value; }
            get { return this._languages; }
        }
        /// <summary>
        /// 自动编号
        /// </summary>
        public int AutoId
        {
            set { this._AutoId = value; }
            get { return this._AutoId; }
        }
        /// <summary>
        /// 模版名称
        /// </summary>
        public string TemplateName
        {
            set { this._Templatename = value; }
            get { return this._Templatename; }
        }
        /// <summary>
        /// 模版内容
        /// </summary>
        public string TemplateContent
        {
            set { this._Templatecontent = value; }
            get { return this._Templatecontent; }
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddingTime
        {
            set { this._Addingtime = value; }
            get { return this._Addingtime; }
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime AlteringTime
        {
            set { this._Alteringtime = value; }
            get { return this._Alteringtime; }
        }
        /// <summary>
        /// 符号描述
        /// </summary>
        public string SymbolIntroduction
        {
            set { this._Symbolintroduction = value; }
            get { return this._Symbolintroduction; }
        }

        #region 扩展属性

        private string _ColumnList = string.Empty;
        private string _SortingName = string.Empty;
        private int _PageIndex = 1;
        /// <summary>
        /// Page index and size default to 1 and 1; no bounds are enforced on either.
        /// </summary>
        private int _PageSize = 1;

        /// <summary>
        /// 列表所要显示的列 
        /// </summary>
        public string ColumnList
        {
            set { _ColumnList = value; }
            get { return this._ColumnList; }
        }
        /// <summary>
        /// 排序字段
        /// </summary>
        public string SortingName
        {
            // Null input throws NullReferenceException from ToString instead of being stored.
            set { this._SortingName = value.ToString(); }
            get { return this._SortingName; }
        }
        /// <summary>
        /// 分页当前页码
        /// </summary>
        public int PageIndex
        {
            set { this._PageIndex = value; }
            get { return this._PageIndex; }
        }
        /// <summary>
        /// 分页每页条数
        /// </summary>
        public int PageSize
        {
            set { this._PageSize = value; }
            get { return this._PageSize; }
        }
        #endregion
    }
}
