namespace MisaZo.Common
{
    /// <summary>
    /// 批量操作委托：传入记录编号，返回受影响的行数
    /// </summary>
    public delegate int BatchDelegate(int id);
}
