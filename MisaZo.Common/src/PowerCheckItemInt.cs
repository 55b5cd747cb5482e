namespace MisaZo.Common
{
    /// <summary>
    /// 权限检查项整数值
    /// </summary>
    public enum PowerCheckItemInt
    {
        /// <summary>赠品添加(列表62，修改64，删除65)</summary>
        s_product_addgift = 63,
        /// <summary>网站留言列表(添加/回复157)</summary>
        report_saleservice_siteleavemessage = 156,
        /// <summary>网站留言删除</summary>
        f_siteleadermessage_tablelibrary_del = 158
    }
}
