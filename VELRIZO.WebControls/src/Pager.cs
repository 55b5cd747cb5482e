/*
 * Pager is an ASP.NET web control that pages rows into a data control named by ControlToPaginate
 * and draws navigation links, numbered page buttons and a page drop-down for it. DataBind finds
 * the target and fetches data in one of two ways. In Cached mode one DataRequested call returns
 * the whole table, which is kept in Page.Cache. Otherwise TotalCountRequested supplies the record
 * count and DataRequested returns only the current page. The rows are wrapped in a PagedDataSource
 * and bound. Paging settings and results live in ViewState, so they survive postbacks. Every
 * navigation click goes through GoToPage, which sets CurrentPageIndex, raises PageIndexChanged and
 * calls DataBind again, and DataBind marks the child controls for rebuilding.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace VELRIZO.WebControls
{
	/// <summary>
	/// 分页控件。
	/// </summary>
	[
		ToolboxData("<{0}:Pager runat=\"server\" />"),
		DefaultProperty("ControlToPaginate"),
		DefaultEvent("PageIndexChanged")
	]
	public class Pager : System.Web.UI.WebControls.WebControl, INamingContainer
	{
		/// <summary>
		/// 分页数据源。
		/// </summary>
		private PagedDataSource _dataSource;
		/// <summary>
		/// 数据控件
		/// </summary>
		private Control _controlToPaginate;
		/// <summary>
		/// 显示文本。
		/// </summary>
		private string CurrentPageText = "第{0}页（共{1}页）";
		/// <summary>
		/// 显示文本。
		/// </summary>
		private string NoPageSelectedText = "";
		/// <summary>
		/// 每页记录数
		/// </summary>
		private TextBox txtPageCount = new TextBox();

		/// <summary>
		/// 缓存变量名（根据页地址和控件名决定后缀字符串）。
		/// </summary>
		private string CacheKeyName
		{
			// The key joins the request file path with UniqueID, so two pagers on one page, or
			// pagers with the same ID on different pages, never share a cached table. It needs
			// Page to be set.
			get{ return Page.Request.FilePath + "_" + UniqueID + "_Data"; }
		}
		
		/// <summary>
		/// 构造函数。
		/// </summary>
		public Pager()
		{
			_dataSource = null;
			_controlToPaginate = null;
			
			// control default settings
			Font.Names = "SimSun,Tahoma,Verdana,Arial".Split(',');
			Font.Size = FontUnit.Point(9);

			BackColor = Color.White;
			ForeColor = Color.Black;
			
			// These property writes go through ViewState before tracking starts, so they are not
			// persisted; they act as defaults rebuilt on every request, and later writes or loaded
			// ViewState override them.
			PagingMode = PagingMode.Cached;

			// pager default settings
			CurrentPageIndex = 0;
			NumbericButtonCount = 5;
			ItemsPerPage = 10;
			// -1 marks "not fetched yet"; BuildCurrentPage then shows NoPageSelectedText and the
			// page drop-down is disabled.
			TotalPages = -1;

			// Seconds of absolute expiration, applied when FetchAllData inserts the table into the
			// cache.
			CacheDuration = 60;
		}

		/// <summary>
		/// 清除已缓存的数据。
		/// </summary>
		public void ClearCache()
		{
			// Only Cached mode stores a table, so there is nothing to remove otherwise; after
			// removal the next DataBind raises DataRequested again.
			if(PagingMode == PagingMode.Cached)
				Page.Cache.Remove(CacheKeyName);
		}

		/// <summary>
		/// 页索引改变事件。
		/// </summary>
		public event PageChangedEventHandler PageIndexChanged;

		/// <summary>
		/// 页索引改变事件。
		/// </summary>
		/// <param name="e">事件参数。</param>
		protected virtual void OnPageIndexChanged(PageChangedEventArgs e)
		{
			if(PageIndexChanged != null)
				PageIndexChanged(this, e);
		}

		/// <summary>
		/// 记录数请求事件。
		/// </summary>
		public event TotalCountRequestedEventHandler TotalCountRequested;

		/// <summary>
		/// 记录数请求事件。
		/// </summary>
		/// <param name="e">事件参数。</param>
		protected virtual int OnTotalCountRequested(EventArgs e)
		{
			// With no handler the count is 0, which gives zero pages and makes FetchPageData reset
			// the index to -1.
			if(TotalCountRequested != null)
				return TotalCountRequested(this, e);
			else
				return 0;
		}

		/// <summary>
		/// 数据请求事件。
		/// </summary>
		public event DataRequestedEventHandler DataRequested;

		/// <summary>
		/// 数据请求事件。
		/// </summary>
		/// <param name="e">事件参数。</param>
		protected virtual DataTable OnDataRequested(DataRequestedEventArgs e)
		{
			// A null result makes FetchAllData set TotalPages to 0 and makes FetchPageData leave
			// _dataSource as it was.
			if(DataRequested != null)
				return DataRequested(this, e);
			else
				return null;
		}

		/// <summary>
		/// 子页在缓存中的时长（广式为“缓存时间”）。
		/// </summary>
		[
		Category("Behavior"),
		DefaultValue(60),
		Description("获取或设置数据放在缓存中的秒数。")
		]
		public int CacheDuration
		{
			// Convert.ToInt32 turns a missing ViewState entry (null) into 0, so unset numeric
			// properties read as 0.
			get { return Convert.ToInt32(ViewState["CacheDuration"]); }
			set { ViewState["CacheDuration"] = value; }
		}

		/// <summary>
		/// 是否缓存子页。
		/// </summary>
		[
		Category("Behavior"),
		DefaultValue(PagingMode.Cached),
		Description("获取或设置在 Pager 控件中的数据是逐页取出还是缓存。")
		]
		public PagingMode PagingMode
		{
			// Unlike the Convert-based getters, this unboxing cast has no fallback and relies on
			// the constructor having stored a value.
			get {return (PagingMode)(ViewState["PagingMode"]); }
			set {ViewState["PagingMode"] = value; }
		}

		/// <summary>
		/// 内部改变之后的页系列控件。
		/// </summary>
		[
		Category("Behavior"),
		DefaultValue(""),
		Description("获取或设置数据容器的控件的名字。")
		]
		public string ControlToPaginate
		{
			// Resolved through Parent.FindControl in DataBind, so the target must be reachable
			// from the pager's parent. A missing entry reads as an empty string, which DataBind
			// treats as "no target".
			get { return Convert.ToString(ViewState["ControlToPaginate"]); }
			set { ViewState["ControlToPaginate"] = value; }
		}

		/// <summary>
		/// 每页容纳记录数。
		/// </summary>
		[
		Category("Behavior"),
		DefaultValue(10),
		Description("获取或设置要在控件上的单页上显示的项数。")
		]
		public int ItemsPerPage
		{
			// Used both as PagedDataSource.PageSize and as the divisor in
			// CalculateVirtualRecordCount, so it is expected to be positive.
			get { return Convert.ToInt32(ViewState["ItemsPerPage"]); }
			set { ViewState["ItemsPerPage"] = value; }
		}

		/// <summary>
		/// 当前页索引。
		/// </summary>
		[
		Category("Behavior"),
		DefaultValue(0),
		Description("获取或设置当前显示页的索引。")
		]
		public int CurrentPageIndex
		{
			// -1 means no valid current page, set by ValidatePageIndex; it stays -1 across later
			// binds until GoToPage or the host assigns a new index.
			get { return Convert.ToInt32(ViewState["CurrentPageIndex"]); }
			set { ViewState["CurrentPageIndex"] = value; }
		}

		/// <summary>
		/// 一次显示的页索引按钮个数。
		/// </summary>
		[
		Category("Behavior"),
		DefaultValue(5),
		Description("要显示的页索引数值按钮的数目。")
		]
		public int NumbericButtonCount
		{
			// Size of each group of numbered buttons. A value of 0 or less hides the numbered
			// buttons, disables both fast buttons and makes their click handlers do nothing.
			get { return Convert.ToInt32(ViewState["NumbericButtonCount"]); }
			set { ViewState["NumbericButtonCount"] = value; }
		}

		/// <summary>
		/// 总页数。
		/// </summary>
		[Browsable(false)]
		public int PageCount
		{
			// Read-only view of state that only a fetch inside DataBind updates; it is -1 before
			// the first fetch.
			get {return TotalPages; }
		}

		/// <summary>
		/// 总记录数。
		/// </summary>
		[Browsable(false)]
		public int RecordCount
		{
			get { return TotalRecords; }
		}
		
		/// <summary>
		/// 总页数。
		/// </summary>
		protected int TotalPages
		{
			get { return Convert.ToInt32(ViewState["TotalPages"]); }
			set { ViewState["TotalPages"] = value; }
		}
		
		/// <summary>
		/// 总记录数。
		/// </summary>
		protected int TotalRecords
		{
			get { return Convert.ToInt32(ViewState["TotalRecords"]); }
			set { ViewState["TotalRecords"] = value; }
		}
		
		#region Overrides
		/// <summary>
		/// 重写父类函数。
		/// </summary>
		public override void DataBind()
		{
			// The base call runs first, so the page's own binding expressions are evaluated.
			// Resetting ChildControlsCreated then forces the navigation UI to be rebuilt from the
			// new TotalPages and CurrentPageIndex.
			base.DataBind ();

			ChildControlsCreated = false;

			// With no target name, nothing is fetched and the paging state is left unchanged.
			if(ControlToPaginate == "")
				return;
			
			_controlToPaginate = Parent.FindControl(ControlToPaginate);
			if(_controlToPaginate == null)
				return;
			
			// Only these control kinds are paged. Repeater is matched by exact type name, so a
			// class derived from Repeater under another name is skipped.
			if(!(_controlToPaginate is BaseDataList ||
				_controlToPaginate is ListControl ||
				_controlToPaginate.GetType().Name == "Repeater"))
                return;
			
			// Either fetch updates TotalPages, TotalRecords and CurrentPageIndex, and leaves
			// _dataSource null or holding the rows to show.
			if(PagingMode == PagingMode.Cached)
				FetchAllData();
			else
				FetchPageData();

			BaseDataList list = null;
			ListControl ls = null;
			if(_controlToPaginate is BaseDataList)
			{
				list = ((BaseDataList)_controlToPaginate);
				// _dataSource can be null here (no data or an invalid page), which binds the list
				// to nothing.
				list.DataSource = _dataSource;
				list.DataBind();
				return;
			}
			
			if(_controlToPaginate is ListControl)
			{
				ls = (ListControl)_controlToPaginate;
				// Clearing first removes items from an earlier bind even when the list is set to
				// append bound items.
				ls.Items.Clear();
				ls.DataSource = _dataSource;
				ls.DataBind(); 
				return;
			}
			
			if(_controlToPaginate.GetType().Name == "Repeater")
			{
				Repeater rep = ((Repeater)_controlToPaginate);
				rep.DataSource = _dataSource;
				rep.DataBind();
			}
		}

		/// <summary>
		/// 重写父类函数。
		/// </summary>
		protected override void Render(HtmlTextWriter output)
		{
			// In the designer DataBind never runs, so the UI is built here from default state; at
			// run time the framework's usual EnsureChildControls path builds it.
			if(Site != null && Site.DesignMode)
				CreateChildControls(); // while in designer mode only
			base.Render (output);
		}
		
		/// <summary>
		/// 重写父类函数。
		/// </summary>
		protected override void CreateChildControls()
		{
			// Clearing prevents duplicate child IDs when the UI is rebuilt after DataBind, and
			// dropping the children's saved state stops the new buttons and drop-down from loading
			// state from the old ones.
			this.Controls.Clear();
			base.ClearChildViewState();
			BuildControlHierarchy();
		}
		#endregion
		
		/// <summary>
		/// 生成控件的可视界面。
		/// </summary>
		private void BuildControlHierarchy()
		{
			// A borderless inner table holds one row whose cells, left to right, show the record
			// total, the current page text, the navigation buttons and the page drop-down.
			Table table = new Table();
			table.Font.Name = this.Font.Name;
			table.Font.Size = this.Font.Size;
			table.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
			table.BorderWidth = System.Web.UI.WebControls.Unit.Point(0);
			table.Height = System.Web.UI.WebControls.Unit.Parse ("100%");
			
			TableRow tableRow = new TableRow();
			table.Rows.Add(tableRow);

			TableCell celTotalRecMsgUI = new TableCell();
			BuildTotalRecMsgUI(celTotalRecMsgUI);
			tableRow.Cells.Add(celTotalRecMsgUI);

			TableCell celCurrentPage = new TableCell();
			BuildCurrentPage(celCurrentPage);
			tableRow.Cells.Add(celCurrentPage);
			
			TableCell celNextPrevUI = new TableCell();
			BuildNextPrevUI(celNextPrevUI);
			tableRow.Cells.Add(celNextPrevUI);

			TableCell celWillNavBarPagesUI = new TableCell();
			BuildWillNavBarPagesUI(celWillNavBarPagesUI);
			tableRow.Cells.Add(celWillNavBarPagesUI);		
			
			// The outer table carries the pager's own border, size and colours and centres the
			// inner table in its single cell.
			Table tb = new Table ();
			tb.BorderStyle = BorderStyle;
			tb.BorderWidth = BorderWidth;
			tb.BorderColor = BorderColor;
			tb.Width = Width;
			tb.Height = Height;
			tb.BackColor = BackColor;
			tb.ForeColor = ForeColor;

			TableRow tr = new TableRow();
			TableCell cel = new TableCell();
			tr.Cells.Add(cel);
			tb.Rows.Add(tr);

			cel.HorizontalAlign = HorizontalAlign.Center; //居中
			cel.Controls.Add(table);
			
			this.Controls.Add(tb);
		}

		/// <summary>
		/// 绘制首尾页、快进退按钮。
		/// </summary>
		/// <param name="cell">表格单元格。</param>
		private void BuildNextPrevUI(TableCell cell)
		{
			// HasData is true only for an index from 0 to TotalPages-1, so -1 or an unfetched
			// pager disables every navigation link.
			bool HasData = (CurrentPageIndex >= 0 && CurrentPageIndex <= TotalPages - 1);	//是否有数据
			bool HasPrevious = (CurrentPageIndex > 0);		//是否有上一页
			bool HasNext = (CurrentPageIndex < TotalPages - 1);	//是否有下一页
			
			// 快进是否有效（按照那种情况）
			bool FastForwardIsOk = NumbericButtonCount > 0 && (CurrentPageIndex / NumbericButtonCount) * NumbericButtonCount > 0;
			// The flag above is true when the current button group starts after page 0. This one
			// is true when the last page's group starts after the current group. Example: with 5
			// buttons and 12 pages, index 3 gives 10 > 0, so it is true; index 11 gives 10 > 10,
			// so it is false.
			bool FastBackwardIsOk =
				NumbericButtonCount > 0 &&
				((TotalPages - 1) / NumbericButtonCount) * NumbericButtonCount >
				(CurrentPageIndex / NumbericButtonCount) * NumbericButtonCount;
			
			//建立首页按钮
			LinkButton lbFirstPage = new LinkButton();
			// Fixed IDs let a postback find the recreated button and route its Click to the
			// handler.
			lbFirstPage.ID = "lbFirstPage";
			lbFirstPage.Click += new EventHandler(lbFirstPage_Click);
			lbFirstPage.Font.Name = "webdings";
			lbFirstPage.Font.Size = FontUnit.Point(9);
			lbFirstPage.ForeColor = this.ForeColor;
			lbFirstPage.Style.Add("text-decoration","none");
			lbFirstPage.ToolTip = "转到第一页";
			// The label is a glyph of the webdings font set above, not a page number.
			lbFirstPage.Text = "9";
			lbFirstPage.Enabled = HasData ? HasPrevious : false;
			cell.Controls.Add(lbFirstPage);
			cell.Controls.Add(new LiteralControl("&nbsp;"));

			//建立快退按钮
			LinkButton lbFastBackward = new LinkButton();
			lbFastBackward.ID = "lbFastBackward";
			lbFastBackward.Click += new EventHandler(lbFastBackward_Click);
			lbFastBackward.Font.Name = "webdings";
			lbFastBackward.Font.Size = FontUnit.Point(9);
			lbFastBackward.ForeColor = this.ForeColor;
			lbFastBackward.Style.Add("text-decoration","none");
			lbFastBackward.Text = "7";
			// Enabled when the current group is not the first one. Example: with 5 buttons, index
			// 7 is in the group starting at 5, so the button is enabled.
			lbFastBackward.Enabled = HasData ? FastForwardIsOk : false;
			cell.Controls.Add(lbFastBackward);
			cell.Controls.Add(new LiteralControl("&nbsp;"));

			//建立“上一页”
			LinkButton lbPrevPage = new LinkButton();
			lbPrevPage.ID = "lbPrevPage";
			lbPrevPage.Click += new EventHandler(lbPrevPage_Click);
			lbPrevPage.Font.Name = "webdings";
			lbPrevPage.Font.Size = FontUnit.Point(9);
			lbPrevPage.ForeColor = this.ForeColor;
			lbPrevPage.Style.Add("text-decoration","none");
			lbPrevPage.ToolTip = "转到上一页";
			lbPrevPage.Text = "3";
			lbPrevPage.Enabled = HasData ? HasPrevious : false;
			cell.Controls.Add(lbPrevPage);

			//建立按页面索引切换按钮
			if (NumbericButtonCount > 0)
			{
				#region 健壮性判断（按钮数目）
				// In the designer, placeholder buttons 1..NumbericButtonCount are drawn with no
				// click handlers. The loop below adds nothing there, because TotalPages is -1, so
				// LastPageIndex is -2 and the loop breaks at once.
				if (this.Site != null && this.Site.DesignMode)
					for (int i=0; i<NumbericButtonCount; i++)
					{
						LinkButton lbNumbericButton = new LinkButton();
						lbNumbericButton.ID = "NumbericButton_" + Convert.ToString(i);
						lbNumbericButton.Font.Names = "SimSun,Tahoma,Verdana,Arial".Split(',');
						lbNumbericButton.Font.Size = FontUnit.Point(9);
						lbNumbericButton.ForeColor = this.ForeColor;
						lbNumbericButton.Text = Convert.ToString(i+1);
						
						cell.Controls.Add(new LiteralControl("&nbsp;"));
						cell.Controls.Add(lbNumbericButton);
					}
				#endregion
					
				#region 健壮性判断（0 ～ TotalPages-1）
				//当前按钮集
				int NumbericButtonSetIndex = CurrentPageIndex / NumbericButtonCount;
				//首页索引
				int FirstPageIndex = NumbericButtonSetIndex * NumbericButtonCount;
				//尾页索引
				int LastPageIndex =
					((FirstPageIndex + NumbericButtonCount) > PageCount) ? (PageCount - 1) :
					(FirstPageIndex + NumbericButtonCount - 1);
				#endregion
				
				// Page window: group = CurrentPageIndex / NumbericButtonCount, first = group *
				// count, and last = the smaller of first+count-1 and PageCount-1. Example: with 5
				// buttons, index 7 and 8 pages, first is 5 and last is 7, so the buttons read 6, 7
				// and 8.
				for (int i=0; i<NumbericButtonCount; i++)
				{
					if (i + FirstPageIndex > LastPageIndex)
						break;
					
					LinkButton lbNumbericButton = new LinkButton();
					// IDs use the position in the window, so they repeat from group to group; the
					// click handler therefore reads the page from Text, not from the ID.
					lbNumbericButton.ID = "NumbericButton_" + Convert.ToString(i);
					lbNumbericButton.Click += new EventHandler(lbNumbericButton_Click);
					lbNumbericButton.Font.Names = "SimSun,Tahoma,Verdana,Arial".Split(',');

					// The current page's button is marked in red without an underline.
					if (i + FirstPageIndex == CurrentPageIndex)
					{
						lbNumbericButton.Font.Underline = false;
						lbNumbericButton.Style.Add("color","red");
					}

					lbNumbericButton.Font.Size = FontUnit.Point(9);
					lbNumbericButton.ForeColor = this.ForeColor;
					lbNumbericButton.Text = Convert.ToString(i + FirstPageIndex + 1);
					lbNumbericButton.ToolTip = "转到第" + lbNumbericButton.Text + "页";
					
					cell.Controls.Add(new LiteralControl("&nbsp;"));
					cell.Controls.Add(lbNumbericButton);						
				}
			}

			cell.Controls.Add(new LiteralControl("&nbsp;"));
			
			//建立“下一页”按钮
			LinkButton lbNextPage = new LinkButton();
			lbNextPage.ID = "lbNextPage";
			lbNextPage.Click += new EventHandler(lbNextPage_Click);
			lbNextPage.Font.Name = "webdings";
			lbNextPage.Font.Size = FontUnit.Point(9);
			lbNextPage.ForeColor = this.ForeColor;
			lbNextPage.Style.Add("text-decoration","none");
			lbNextPage.ToolTip = "转到下一页";
			lbNextPage.Text = "4";
			lbNextPage.Enabled = HasData ? HasNext : false;
			cell.Controls.Add(lbNextPage);
			cell.Controls.Add(new LiteralControl("&nbsp;"));

			//建立快进按钮
			LinkButton lbFastForward = new LinkButton();
			lbFastForward.ID = "lbFastForward";
			lbFastForward.Click += new EventHandler(lbFastForward_Click);
			lbFastForward.Font.Name = "webdings";
			lbFastForward.Font.Size = FontUnit.Point(9);
			lbFastForward.ForeColor = this.ForeColor;
			lbFastForward.Style.Add("text-decoration","none");
			lbFastForward.Text = "8";
			// Enabled when a later button group exists, using the second flag computed at the top.
			lbFastForward.Enabled = HasData ? FastBackwardIsOk : false;
			cell.Controls.Add(lbFastForward);
			cell.Controls.Add(new LiteralControl("&nbsp;"));

			//建立末页按钮
			LinkButton lbLastPage = new LinkButton();
			lbLastPage.ID = "lbLastPage";
			lbLastPage.Click += new EventHandler(lbLastPage_Click);
			lbLastPage.Font.Name = "webdings";
			lbLastPage.Font.Size = FontUnit.Point(9);
			lbLastPage.ForeColor = this.ForeColor;
			lbLastPage.Style.Add("text-decoration","none");
			lbLastPage.ToolTip = "转到最后一页";
			lbLastPage.Text = ":";
			lbLastPage.Enabled = HasData ? HasNext : false;
			cell.Controls.Add(lbLastPage);
		}

		/// <summary>
		/// 绘制当前页信息。
		/// </summary>
		/// <param name="cell">表格单元格。</param>
		private void BuildCurrentPage(TableCell cell)
		{
			// Covers the -1 sentinel and the unfetched or empty states. Example: index 2 of 5
			// pages shows 3 and 5 in the format text.
			if(CurrentPageIndex < 0 || CurrentPageIndex >= TotalPages)
			{
				cell.Text = NoPageSelectedText;
				return;
			}

			cell.Text = string.Format(CurrentPageText, CurrentPageIndex + 1, TotalPages);
		}

		/// <summary>
		/// 绘制显示总记录数。
		/// </summary>
		/// <param name="cell">表格单元格。</param>
		private void BuildTotalRecMsgUI(TableCell cell)
		{
			// Shows 0 before any fetch, because the missing ViewState entry reads as 0.
			cell.Controls.Add(new LiteralControl(string.Format("共{0}条信息&nbsp;", TotalRecords)));
		}

		/// <summary>
		/// 绘制页跳转下拉列表。
		/// </summary>
		/// <param name="cell">表格单元格。</param>
		private void BuildWillNavBarPagesUI(TableCell cell)
		{
			cell.Controls.Add(new LiteralControl("转到"));
			
			DropDownList pageList = new DropDownList();
			pageList.ID = "PageList";
			pageList.AutoPostBack = true;
			pageList.SelectedIndexChanged += new EventHandler(pageList_SelectedIndexChanged);
			pageList.Font.Name = this.Font.Name;
			pageList.Font.Size = this.Font.Size;
			pageList.ForeColor = this.ForeColor;
			
			// With no pages or no valid index, a single disabled placeholder item keeps the list
			// renderable.
			if(TotalPages <= 0 || CurrentPageIndex == -1)
			{
				pageList.Items.Add("-1");
				pageList.Enabled = false;
				pageList.SelectedIndex = 0;
			}
			else
			{
				for(int i = 1; i <= TotalPages; i++)
				{
					// Each item's text is the 1-based page number and its value is the 0-based
					// index, for example text "3" with value "2". The change handler reads the
					// value.
					ListItem item = new ListItem(i.ToString(), (i - 1).ToString());
					pageList.Items.Add(item);
				}

				// Item i holds page index i, so the selected position equals the current index.
				pageList.SelectedIndex = CurrentPageIndex;
			}
			
			cell.Controls.Add(pageList);
			cell.Controls.Add(new LiteralControl("页"));
		}

		/// <summary>
		/// 当子页索引越界时重置为 -1。
		/// </summary>
		private void ValidatePageIndex()
		{
			// Maps every out-of-range index, including the -1 left from a previous bind, to -1;
			// callers check for -1 to skip binding rows.
			if(CurrentPageIndex < 0 || CurrentPageIndex >= TotalPages)
				CurrentPageIndex = -1;
		}

		/// <summary>
		/// 全部取数。
		/// </summary>
		private void FetchAllData()
		{
			// 在缓存中取数据
			DataTable _data = (DataTable)Page.Cache[CacheKeyName];
			
			// 缓存中的数据过期，则申请取数据
			if(_data == null)
			{
				// The cache had no entry or it had expired, so the host is asked for the full
				// table.
				DataRequestedEventArgs e = new DataRequestedEventArgs();
				e.RequestedMode = DataRequestedMode.All;
				_data = OnDataRequested(e);
				// The entry expires CacheDuration seconds from now, with no sliding renewal. A
				// null result is not cached, so the next bind asks again.
				if(_data != null)
					Page.Cache.Insert(CacheKeyName, _data, null, DateTime.Now.AddSeconds(CacheDuration), System.Web.Caching.Cache.NoSlidingExpiration);
			}

			// 取到数据吗？
			if(_data == null)
			{
				// Zero pages makes BuildCurrentPage and the navigation UI treat the pager as
				// empty. _dataSource is left as it was.
				TotalPages = 0;
				return;
			}

			// 获得数据，设置数据集属性，底层设置如下属性值来实现自定义分页
			if(_dataSource == null)
				_dataSource = new PagedDataSource();
			// PagedDataSource pages the whole view itself. Example: 23 rows at 10 per page give
			// PageCount 3.
			_dataSource.DataSource = _data.DefaultView;
			_dataSource.AllowPaging = true;
			_dataSource.PageSize = ItemsPerPage;
			
			TotalPages = _dataSource.PageCount;
			TotalRecords = _data.Rows.Count;
			
			// 验证当前的页索引值
			ValidatePageIndex();
			if(CurrentPageIndex == -1)				
			{
				// Nulling the source makes the bound control show no rows for an invalid page.
				_dataSource = null;
				return;
			}
				
			// 检查当前页索引是否越界，因为此时其值可能指向无数据的一页，
			// 如果存在越界则外部约定返回null数据集
			_dataSource.CurrentPageIndex = CurrentPageIndex;
		}

		/// <summary>
		/// 诸次取数。
		/// </summary>
		private void FetchPageData()
		{
			// 计算虚拟的元数据
			VirtualRecordCount vrc = CalculateVirtualRecordCount();

			// The page count comes from the host's record count, not from fetched rows, so the
			// page index is validated before any data is requested.
			TotalPages = vrc.PageCount;
			TotalRecords = vrc.RecordCount;
			ValidatePageIndex();
			if(CurrentPageIndex == -1)
				return;

			// 读取当前页的数据
			DataRequestedEventArgs e = new DataRequestedEventArgs();
			e.RequestedMode = DataRequestedMode.Page;
			e.ItemsPerPage = ItemsPerPage;
			e.PageIndex = CurrentPageIndex;

			// The handler is expected to return only the rows of the requested page.
			DataTable _data = OnDataRequested(e);
			if(_data == null)
				return;
			
			if(_dataSource == null)
				_dataSource = new PagedDataSource();
			_dataSource.AllowCustomPaging = true;
			_dataSource.AllowPaging = true;
			// Under custom paging the returned view already holds a single page, so the index
			// within it is always 0.
			_dataSource.CurrentPageIndex = 0;
			// The last page may be short. Example: 23 records at 10 per page, index 2 gives
			// PageSize 3.
			if(TotalPages == CurrentPageIndex + 1)
				_dataSource.PageSize = vrc.RecordsInLastPage;
			else
				_dataSource.PageSize = ItemsPerPage;
			// VirtualCount gives the data source the full record count, although only one page of
			// rows is present.
			_dataSource.VirtualCount = vrc.RecordCount;
			_dataSource.DataSource = _data.DefaultView;
		}
	
		/// <summary>
		/// 计算分页虚拟显示的元数据集。
		/// </summary>
		private VirtualRecordCount CalculateVirtualRecordCount()
		{
			VirtualRecordCount vrc = new VirtualRecordCount();
			
			// 取真实的总记录数
			vrc.RecordCount = OnTotalCountRequested(null);
			// Default used when the total divides evenly, so a full last page keeps ItemsPerPage.
			vrc.RecordsInLastPage = ItemsPerPage;
			
			// 计算分页
			int PageCount = vrc.RecordCount / ItemsPerPage;
			// Example: 23 records at 10 per page give 2 pages with remainder 3, so 3 pages with 3
			// in the last. 20 records give 2 pages with 10 in the last, and 0 records give 0
			// pages.
			int RecordsInLastPage = vrc.RecordCount % ItemsPerPage;
			if(RecordsInLastPage > 0)
				PageCount++;
		
			vrc.PageCount = PageCount;
			if(RecordsInLastPage > 0)
				vrc.RecordsInLastPage = RecordsInLastPage;
		
			return vrc;
		}

		/// <summary>
		/// 页跳转函数。
		/// </summary>
		/// <param name="pageIndex">页索引。</param>
		private void GoToPage(int pageIndex)
		{
			// raise page changing event
			PageChangedEventArgs pce = new PageChangedEventArgs();
			// The old index is captured before the assignment overwrites it.
			pce.OldPageIndex = CurrentPageIndex;
			pce.NewPageIndex = pageIndex;

			CurrentPageIndex = pageIndex;
			// Handlers run after the new index is stored but before rebinding, so they can adjust
			// CurrentPageIndex or call ClearCache before the fetch.
			OnPageIndexChanged(pce);

			// Rebinding fetches the new page and forces the navigation UI to be rebuilt to match.
			DataBind();
		}
		
		#region Message handlers
		/// <summary>
		/// Called when first (<<) button is clicked.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event arguments.</param>
		private void lbFirstPage_Click(object sender, EventArgs e)
		{
			// Jumps to index 0; the button is only enabled when a page before the current one
			// exists.
			GoToPage(0);
		}

		/// <summary>
		/// Called when previous (<) button is clicked.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event arguments.</param>
		private void lbPrevPage_Click(object sender, EventArgs e)
		{
			// The button is disabled at index 0, so the result is normally at least 0.
			GoToPage(CurrentPageIndex - 1);
		}

		/// <summary>
		/// Called when next (>) button is clicked.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event arguments.</param>
		private void lbNextPage_Click(object sender, EventArgs e)
		{
			// Out-of-range indexes are turned into -1 by ValidatePageIndex during DataBind.
			GoToPage(CurrentPageIndex + 1);

		}

		/// <summary>
		/// Called when last (>>) button is clicked.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event arguments.</param>
		private void lbLastPage_Click(object sender, EventArgs e)
		{
			// Jumps to the last index computed by the most recent fetch.
			GoToPage(TotalPages - 1);
		}

		/// <summary>
		/// Called when page list dropdown list is changed.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event arguments.</param>
		private void pageList_SelectedIndexChanged(object sender, EventArgs e)
		{
			DropDownList selectionList = (DropDownList)sender;
			
			// The item's value is the 0-based page index stored by BuildWillNavBarPagesUI.
			int pageIndex = Convert.ToInt32(selectionList.SelectedItem.Value);
			GoToPage(pageIndex);
		}

		/// <summary>
		/// 点击页索引按钮的事件句柄。
		/// </summary>
		/// <param name="sender">事件响应函数。</param>
		/// <param name="e">事件参数。</param>
		private void lbNumbericButton_Click(object sender, EventArgs e)
		{
			LinkButton lb = (LinkButton) sender;
			// The text is the 1-based page number, so subtracting 1 gives the index.
			int PageIndex = Convert.ToInt32(lb.Text) - 1;
			GoToPage(PageIndex);
		}

		/// <summary>
		/// 快退按钮事件句柄。
		/// </summary>
		/// <param name="sender">事件响应函数。</param>
		/// <param name="e">事件参数。</param>
		private void lbFastBackward_Click(object sender, EventArgs e)
		{
			if (NumbericButtonCount <= 0)
				return;
			
			// Goes to the start of the previous group. Example: 5 buttons at index 7 gives (1-1)*5
			// = 0.
			int PageIndex = (CurrentPageIndex / NumbericButtonCount - 1) * NumbericButtonCount;
			GoToPage(PageIndex);
		}

		/// <summary>
		/// 快进按钮事件句柄。
		/// </summary>
		/// <param name="sender">事件响应函数。</param>
		/// <param name="e">事件参数。</param>
		private void lbFastForward_Click(object sender, EventArgs e)
		{
			if (NumbericButtonCount <= 0)
				return;
			
			// Goes to the start of the next group. Example: 5 buttons at index 7 gives (1+1)*5 =
			// 10. There is no upper check here; DataBind turns an index past the end into -1.
			int PageIndex = (CurrentPageIndex / NumbericButtonCount + 1) * NumbericButtonCount;
			GoToPage(PageIndex);
		}
		#endregion

		/// <summary>
		/// 数据请求事件的委托。
		/// </summary>
		public delegate DataTable DataRequestedEventHandler(object sender, DataRequestedEventArgs e);

		/// <summary>
		/// 页索引改变事件的委托。
		/// </summary>
		public delegate void PageChangedEventHandler(object sender, PageChangedEventArgs e);

		/// <summary>
		/// 记录数请求事件的委托。
		/// </summary>
		public delegate int TotalCountRequestedEventHandler(object sender, EventArgs e);
	}
}
