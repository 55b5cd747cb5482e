namespace MisaZo.Common
{
    /// <summary>
    /// 操作员权限值(常量，可直接作为int使用)
    /// </summary>
    public static class OperatorLimitList
    {
        /// <summary>品牌添加(列表22，修改24，删除25)</summary>
        public const int 郑品牌添加 = 23;
        /// <summary>货币添加(修改68)</summary>
        public const int 郑货币管理 = 67;
        /// <summary>最新资讯列表(添加71，修改72)</summary>
        public const int 郑综合基本设置_最新资讯设置 = 70;
        /// <summary>最新资讯删除</summary>
        public const int 冠综合基本设置_最新资讯设置 = 73;
        /// <summary>IP访问设置列表(添加87，修改88)</summary>
        public const int 院IP访问设置 = 86;
        /// <summary>IP访问设置删除</summary>
        public const int Z院IP访问设置 = 89;
        /// <summary>导航栏修改(列表105，添加106，删除108)</summary>
        public const int 郑导航栏设置 = 107;
    }
}
