/*
 * Menu right values with explicit numbers, so reordering or adding members never shifts an
 * existing value.
 */
namespace MisaZo.Common.Enums
{
    /// <summary>
    /// 后台菜单权限值
    /// </summary>
    public enum BackMenu
    {
        /// <summary>部门列表(添加172，修改173)</summary>
        ad_dep = 171,
        ad_dep_del = 174,
        /// <summary>模板文件修改(同MisaZo_FileTemplate_Edit)</summary>
        ad_edit_template = 206,
        /// <summary>充值卡列表(添加212，修改213，删除214)</summary>
        recharge_card = 211,
        recharge_card_del = 214
    }
}
