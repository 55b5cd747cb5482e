/*
 * Holds two integer result codes, Faile (0) and Success (1).
 */
namespace MisaZo.Common
{
    /// <summary>
    /// 提示类型代码(作为MsgBox.Alert的int类型值)
    /// </summary>
    public static class EnumMsgCode
    {
        public const int Faile = 0;
        public const int Success = 1;
    }
}
