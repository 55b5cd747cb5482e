/*
 * Writes feedback into the current response, either as inline script that shows an alert or
 * confirm dialog, or as plain text. Any text placed in a script goes through JsEncode, because it
 * sits inside single-quoted JavaScript strings. The Add, Edit and Delete helpers turn an
 * affected-row count into a default success or failure message when no text is given.
 */
using System.Web;

namespace MisaZo.Common
{
    /// <summary>
    /// 向当前页面输出JavaScript提示框
    /// </summary>
    public static class MsgBox
    {
        public enum LogLevel
        {
            Error = -1,
            Warning = 0,
            Success = 1
        }

        /// <summary>
        /// 提示类型(与Alert的int类型值通用)
        /// </summary>
        public static class PromptTypeConstant
        {
            public const int IdentifyError = -1;
            public const int NotIdentify = 0;
            public const int IdentifyPass = 1;
            public const int RightsNotEnough = 3;
        }

        private static void WriteScript(string script)
        {
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">" + script + "</script>");
        }

        private static string JsEncode(string str)
        {
            // Backslashes are escaped first, so the backslashes added for quotes are not doubled.
            // CR is dropped and LF becomes the two characters \n; for example, it's becomes it\'s.
            return (str ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "").Replace("\n", "\\n");
        }

        /// <summary>
        /// 弹出提示框；typeValue：1/2成功，0失败或警告，-1错误，仅作分类
        /// </summary>
        public static void Alert(int typeValue, string strToShow)
        {
            WriteScript("alert('" + JsEncode(strToShow) + "');");
        }

        public static void AddAlert(int result)
        {
            AddAlert(result, null);
        }

        /// <summary>
        /// 根据添加操作返回的影响行数提示，strToShow为空时使用默认提示
        /// </summary>
        public static void AddAlert(int result, string strToShow)
        {
            // Given text always wins. Otherwise a result above 0, such as 1 row added, picks the
            // success text, and 0 or less picks the failure text.
            Alert(result, string.IsNullOrEmpty(strToShow) ? (result > 0 ? "添加成功！" : "添加失败！") : strToShow);
        }

        public static void EditAlert(int result)
        {
            EditAlert(result, null);
        }

        public static void EditAlert(int result, string strToShow)
        {
            Alert(result, string.IsNullOrEmpty(strToShow) ? (result > 0 ? "修改成功！" : "修改失败！") : strToShow);
        }

        public static void DeleteAlert(int result, string strToShow)
        {
            Alert(result, string.IsNullOrEmpty(strToShow) ? (result > 0 ? "删除成功！" : "删除失败！") : strToShow);
        }

        public static void DeleteAlert(string rowRelatedValue)
        {
            // The value is wrapped in brackets ahead of the success text, for example [42].
            Alert(1, "[" + rowRelatedValue + "]删除成功！");
        }

        public static void AlertNoDel()
        {
            Alert(0, "该记录正在被使用，不能删除！");
        }

        public static void RedirectConfirm(string urlToNav)
        {
            // The URL is escaped the same way before it goes into the location assignment.
            WriteScript("if(confirm('确定要跳转吗？')){location.href='" + JsEncode(urlToNav) + "';}");
        }

        public static void GiveBoolTips(string strToShow)
        {
            Alert(0, strToShow);
        }

        public static void NonLogTip()
        {
            // These tips are written as plain text, not script, and they are not escaped.
            HttpContext.Current.Response.Write("您还没有登录或登录已超时，请重新登录！");
        }

        public static void NonRightsTip()
        {
            HttpContext.Current.Response.Write("对不起，您没有该操作的权限！");
        }

        public static void AccountReadErrorTip()
        {
            HttpContext.Current.Response.Write("读取帐号信息出错，请重新登录！");
        }

        public static void PageParamReadErrorTip()
        {
            Alert(0, "页面参数读取错误！");
        }

        public static void NonDataTip()
        {
            Alert(0, "没有找到相关数据！");
        }
    }
}
