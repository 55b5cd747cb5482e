/*
 * Gives names to back-office permission numbers; a member is checked by casting it to int, because
 * Util.JudgeRights compares numbers as text against a "|"-separated list.
 */
namespace MisaZo.Common
{
    /// <summary>
    /// 后台权限值(与各页面使用的权限整数值一致)
    /// </summary>
    public enum RightsTagList
    {
        /// <summary>分配操作员权限(同Operator_Rights页面)</summary>
        Allocate_Rights = 16,
        View_Currency = 66,
        Delete_Currency = 69,
        View_Login_Log = 128,
        Delete_Login_Log = 129,
        /// <summary>邮件订阅列表(添加131，修改132)</summary>
        View_Message = 130,
        Delete_Message = 133,
        /// <summary>缺货登记列表(修改149)</summary>
        View_ItemShortage = 148,
        Delete_ItemShortage = 150
    }
}
