namespace VELRIZO.WebControls
{
	/// <summary>
	/// 经过计算得出的虚拟的结果集元数据集。
	/// </summary>
	public class VirtualRecordCount
	{
		/// <summary>
		/// 结果集中包含的总记录数
		/// </summary>
		public int RecordCount;
		/// <summary>
		/// 结果集中包含的总页数
		/// </summary>
		public int PageCount;
		/// <summary>
		/// 最后一页包含的记录数
		/// </summary>
		public int RecordsInLastPage;

		/// <summary>
		/// 构造函数。
		/// </summary>
		public VirtualRecordCount()
		{
		}
	}
}
