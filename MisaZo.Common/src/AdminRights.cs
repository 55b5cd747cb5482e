namespace MisaZo.Common
{
    /// <summary>
    /// 后台管理权限值
    /// </summary>
    public enum AdminRights
    {
        /// <summary>IP访问设置修改(列表86，添加87)</summary>
        IPAccessConfigManage = 88,
        /// <summary>系统配置(开关设置102)</summary>
        SystemConfigManage = 103,
        /// <summary>文章修改(列表183，添加184，删除186)</summary>
        ArticleManage = 185
    }
}
