using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 后台管理权限值（与页面中使用的权限数字相同）
	/// </summary>
	public enum ManagerRightValueEnum
	{
		/// <summary>
		/// 商品单位添加（列表 50，修改 52）
		/// </summary>
		ProUnitAdd = 51,
		/// <summary>
		/// 供应商添加（列表 123，修改 125）
		/// </summary>
		SupplierAdd = 124,
		/// <summary>
		/// 邮件订阅添加（修改 132）
		/// </summary>
		MailBatchAdd = 131
	}
}
