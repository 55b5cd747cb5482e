namespace VELRIZO.WebControls
{
	/// <summary>
	/// 分页方式。
	/// </summary>
	public enum PagingMode
	{
		/// <summary>
		/// 缓存
		/// </summary>
		Cached = 0,
		/// <summary>
		/// 无缓存
		/// </summary>
		NonCached = 1
	}
}
