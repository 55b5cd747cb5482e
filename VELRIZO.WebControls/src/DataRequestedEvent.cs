using System;
namespace VELRIZO.WebControls
{
	/// <summary>
	/// Pager 控件取数方式。
	/// </summary>
	public enum DataRequestedMode
	{
		/// <summary>
		/// 全部取数
		/// </summary>
		All = 0,
		/// <summary>
		/// 逐页取数
		/// </summary>
		Page = 1
	};

	/// <summary>
	/// 数据请求事件的事件参数。
	/// </summary>
	public class DataRequestedEventArgs : EventArgs
	{
		/// <summary>
		/// 一次性获取的数据量类型
		/// </summary>
		public DataRequestedMode RequestedMode;
		/// <summary>
		/// 页索引
		/// </summary>
		public int PageIndex;
		/// <summary>
		/// 每页要包含的记录条数
		/// </summary>
		public int ItemsPerPage;

		/// <summary>
		/// 构造函数。
		/// </summary>
		public DataRequestedEventArgs()
		{
		}
	}
}
