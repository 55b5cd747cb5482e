using System;
namespace MisaZo.Entity
{
	/// <summary>
	/// 供应商属性
	/// </summary>
	public class Supplier
	{
        int _AutoId;					//自动编号
        /// <summary>
        /// Every text field starts as an empty string, so a new supplier never returns null until a
        /// caller assigns null.
        /// </summary>
        string _Suppliername = System.String.Empty;			//供应商名称
        string _Site = System.String.Empty;						//网站
        string _Address = System.String.Empty;					//地址
        string _Email = System.String.Empty;						//邮箱
        string _Tel = System.String.Empty;						//电话
        string _Cellphone = System.String.Empty;					//手机
        string _Contact = System.String.Empty;					//联系人
        string _Fax = System.String.Empty;						//传真
        string _Postcode = System.String.Empty;					//邮编
        string _Remarks = System.String.Empty;					//备注
        /// <summary>
        /// The two times are plain DateTime and default to DateTime.MinValue when not set. Code
        /// writing them to a database column with a narrower date range needs real values.
        /// </summary>
        DateTime _Addingtime;					//添加时间
        DateTime _Alteringtime;					//更新时间
        string _languages = System.String.Empty;		//语言版本
		//用于数据库查询的属性
		string _ColumnList = System.String.Empty;//要获取的数据
		/// <summary>
		/// The query settings default to no column list, no sort name, and page 1 of size 1.
		/// </summary>
		string _SortingName = System.String.Empty;//排序字段
		int _PageIndex = 1;//	
		int _PageSize = 1;//

        public Supplier()
		{

		}

        /// <summary>
        /// This only fills in the key, which fits operations that need just the id.
        /// </summary>
        public Supplier(int AutoId)
		{
			this._AutoId=AutoId;
		}
		/// <summary>
		/// 获取或设置语言版本
		/// </summary>
        public string Languages
		{
			get{return _languages;}
			set{_languages=value;}
		}
		/// <summary>
		/// 获取或设置自动编号
		/// </summary>
		public int AutoId
		{
			get{return _AutoId;}
			set{_AutoId=value;}
		}
		/// <summary>
		/// 获取或设置供应商名称
		/// </summary>
        public string SupplierName
		{
			get{return _Suppliername;}
			set{_Suppliername=value;}
		}
		/// <summary>
		/// 获取或设置网站
		/// </summary>
        public string Site
		{
			get{return _Site;}
			set{_Site=value;}
		}
		/// <summary>
		/// 获取或设置地址
		/// </summary>
        public string Address
		{
			get{return _Address;}
			set{_Address=value;}
		}
		/// <summary>
		/// 获取或设置邮箱
		/// </summary>
        public string Email
		{
			get{return _Email;}
			set{_Email=value;}
		}
		/// <summary>
		/// 获取或设置电话
		/// </summary>
        public string Tel
		{
			get{return _Tel;}
			set{_Tel=value;}
		}
		/// <summary>
		/// 获取或设置手机
		/// </summary>
        public string CellPhone
		{
			get{return _Cellphone;}
			set{_Cellphone=value;}
		}
		/// <summary>
		/// 获取或设置联系人
		/// </summary>
        public string Contact
		{
			get{return _Contact;}
			set{_Contact=value;}
		}
		/// <summary>
		/// 获取或设置传真
		/// </summary>
        public string Fax
		{
			get{return _Fax;}
			set{_Fax=value;}
		}
		/// <summary>
		/// 获取或设置邮编
		/// </summary>
        public string PostCode
		{
			get{return _Postcode;}
			set{_Postcode=value;}
		}
		/// <summary>
		/// 获取或设置备注
		/// </summary>
        public string Remarks
		{
			get{return _Remarks;}
			set{_Remarks=value;}
		}
		/// <summary>
		/// 获取或设置添加时间
		/// </summary>
		public DateTime AddingTime
		{
			get{return _Addingtime;}
			set{_Addingtime=value;}
		}
		/// <summary>
		/// 获取或设置更新时间
		/// </summary>
		public DateTime AlteringTime
		{
			get{return _Alteringtime;}
			set{_Alteringtime=value;}
		}
		//--------------------------
		/// <summary>
		/// 获取或设置数据列表
		/// </summary>
		public string ColumnList
		{
			get
			{
				return _ColumnList;
			}
			set
			{
				_ColumnList = value;
			}
		}
		/// <summary>
		/// 获取或设置排序字段
		/// </summary>
		public string SortingName
		{
			get
			{
				return _SortingName;
			}
			set
			{
				// A null sort name throws NullReferenceException at ToString instead of being
				// stored.
				_SortingName =value.ToString();
			}
		}
		/// <summary>
		/// 获取或设置页数索引
		/// </summary>
		public int PageIndex
		{
			get
			{
				return _PageIndex;
			}
			set
			{
				_PageIndex = value;
			}
		}
		/// <summary>
		/// 获取或设置单页记录数目
		/// </summary>
		public int PageSize
		{
			get
			{
				return _PageSize;
			}
			set
			{
				_PageSize = value;
			}
		}
		
	}
}
