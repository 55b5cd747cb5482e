using System;
namespace VELRIZO.WebControls
{
	/// <summary>
	/// 页索引改变事件的事件参数。
	/// </summary>
	public class PageChangedEventArgs : EventArgs
	{
		/// <summary>
		/// 改变之前的页索引
		/// </summary>
		public int OldPageIndex;
		/// <summary>
		/// 改变之后的页索引
		/// </summary>
		public int NewPageIndex;

		/// <summary>
		/// 构造函数。
		/// </summary>
		public PageChangedEventArgs()
		{
		}
	}
}
