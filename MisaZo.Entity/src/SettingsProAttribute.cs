/*
 * Links a category id and an attribute id to the chosen attribute value, which is kept as one
 * string. Both ids are 0 and the value is empty until set.
 */
using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 商品所选的属性值（商品属性设置）
	/// </summary>
	public class SettingsProAttribute
	{
		#region 字段
		private int _CatId;
		private int _AttrId;
		private string _AttrSelectedValue = String.Empty;
		#endregion

		public SettingsProAttribute() {}

		#region 属性
		public int CatId
		{
			set{ _CatId = value;}
			get{return _CatId;}
		}

		public int AttrId
		{
			set{ _AttrId = value;}
			get{return _AttrId;}
		}

		public string AttrSelectedValue
		{
			set{ _AttrSelectedValue = value;}
			get{return _AttrSelectedValue;}
		}
		#endregion
	}
}
