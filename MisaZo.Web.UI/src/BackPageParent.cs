/*
 * Base page for back-office screens: Page_Load calls BindExtraData on every request. On the first
 * request it checks login, the operator cookie and the page's browse right before calling
 * BindData. On postbacks it re-checks that right before event handlers run. Subclasses fill in
 * hooks such as DefaultDataSet, SearchDataSet, PageDataSet, BindData, CheckToShowOrHide and
 * DeleteRecord. The base class supplies pager, search and sort handlers, whose state (PageIndex,
 * RecordCount, the search flag) lives in ViewState and in the GridView's attributes. Most other
 * members forward to Util, Global, MisaZoCookie, MsgBox and Photo, and page state is saved
 * compressed in a custom hidden field and read back in reverse order.
 */
using MisaZo.Common;
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using MisaZo.Config;
using MisaZo.Plugin;

namespace MisaZo.Web.UI
{
    /// <summary>
    /// A subclass opts into the rights checks by setting IsNeedCheckRights and BrowerRightsIntValue
    /// before the base Page_Load runs, since Page_Load reads both of them.
    /// </summary>
    public class BackPageParent : Page
    {
        #region 声明 本类继承作为整个系统基础的各个与UI相关的服务程序
        /// <summary>
        /// Taken from Util.triDes when the page object is created.
        /// </summary>
        protected clsTripleDES triDes = Util.triDes;
        /// <summary>
        /// False by default, so a page that never sets it skips the login and rights checks in both
        /// Page_Load and CheckRightsOnPostBack.
        /// </summary>
        protected bool _isNeedCheckRights = false;
        /// <summary>
        /// Right number checked by Page_Load and CheckRightsOnPostBack; it is read through
        /// BrowerRightsIntValue, which turns negative values into 0.
        /// </summary>
        protected int _browerRightsIntValue = 0;
        /// <summary>
        /// Filled from the operator cookie only on a first request that checks rights; it stays
        /// empty on postbacks and on pages that skip the checks.
        /// </summary>
        protected string _operatorId = string.Empty;

        /// <summary>
        /// These settings are copied from Global by field initializers when each page object is
        /// constructed, so a later change to Global is not seen by a page that already exists.
        /// </summary>
        public string AllRightsValueCollection = Global.AllRightsValueCollection;
        public string AdminLoginPageUrl = Global.AdminLoginPageUrl;
        public string UILoginPageUrl = Global.UILoginPageUrl;
        public string UIEerrorPageUrl = Global.UIEerrorPageUrl;
        public string ProductDefaultPic = Global.ProductDefaultPic;
        public string DeliveryDefaultLogo = Global.DeliveryDefaultLogo;
        public double MemberCookieCycleNum = Global.MemberCookieCycleNum;
        public double OperatorCookieCycleNum = Global.OperatorCookieCycleNum;
        /// <summary>
        /// Static, so it is read from Global once, when the class is first used, not once per page
        /// object.
        /// </summary>
        public static string GlobalDefaultPic = Global.GlobalDefaultPic;
        public string NewsBigFolderName = Global.NewsBigFolderName;
        public string NewsSmallFolderName = Global.NewsSmallFolderName;
        public string FileFolderName = Global.FileFolderName;
        public string AdvertiseBigPicFolderName = Global.AdvertiseBigPicFolderName;
        public string AdvertiseSmallPicFolderName = Global.AdvertiseSmallPicFolderName;
        public string BigSideViewFolderName = Global.BigSideViewFolderName;
        public string SmallSideViewFolderName = Global.SmallSideViewFolderName;
        public string DefaultWaterMarkPic = Global.DefaultWaterMarkPic;
        public string DefaultGiftLogoPic = Global.DefaultGiftLogoPic;
        public string GlobalFolder = Global.GlobalFolder;
        public string DefaultFriendLogoPic = Global.DefaultFriendLogoPic;
        public string FriendLinkLogoFolderName = Global.FriendLinkLogoFolderName;
        public string GiftLogoFolderName = Global.GiftLogoFolderName;
        public string DeliveryLogoFolderName = Global.DeliveryLogoFolderName;
        public string waterMarkIconFolderName = Global.waterMarkIconFolderName;
        public string ProductPicFolderName = Global.ProductPicFolderName;
        public string SmallProductPicFolderName = Global.SmallProductPicFolderName;
        public string DefaultPaymentLogo = Global.DefaultPaymentLogo;
        public string PayModeBigLogoFolderPath = Global.PayModeBigLogoFolderPath;
        public string PayModeSmallLogoFolderPath = Global.PayModeSmallLogoFolderPath;
        public string DefaultBrandPic = Global.DefaultBrandPic;
        public string BrandBigPicFolderName = Global.BrandBigPicFolderName;
        public string BrandSmallPicFolderName = Global.BrandSmallPicFolderName;
        public string ThirdPartPayModeFolderName = Global.ThirdPartPayModeFolderName;
        public string SmallThirdPartPayModeFolderName = Global.SmallThirdPartPayModeFolderName;
        public string BigActivityFolderName = Global.BigActivityFolderName;
        public string SmallActivityFolderName = Global.SmallActivityFolderName;
        /// <summary>
        /// The value GetPageParamsAndToInt gives for a missing or unreadable parameter.
        /// </summary>
        public int PageParamReadErrorParams = -100;
        #endregion

        #region 页面加载
        /// <summary>
        /// Runs on every request. BindExtraData comes first, before any login or rights check, so
        /// it must not show data that needs rights. The login, operator and rights checks run on
        /// the first request, and a postback is refused before its event handlers run when the
        /// operator lacks the page's rights; BindData runs only on the first request.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            BindExtraData();
            if (!IsPostBack)
            {
                // Rights checks run only when a subclass has set IsNeedCheckRights before this
                // point.
                if (IsNeedCheckRights)
                {
                    if (IsOperatorLogged())
                    {
                        // An operator counted as logged in can still have a blank id in the
                        // cookie; that case is refused below as an account read error.
                        _operatorId = GetLoggedOperatorId();
                        if (_operatorId.Trim().Length != 0)
                        {
                            // JudgeRights also requires the right to be listed in
                            // Global.AllRights, so an unknown right number is refused as if the
                            // operator lacked it.
                            if (JudgeRights(BrowerRightsIntValue))
                            {
                                BindData();
                            }
                            else
                            {
                                MsgBox.NonRightsTip();
                                MsgBox.Alert(0, "对不起您没有权限访问该模块!");
                                // Response.End stops the request here, so BindData,
                                // CheckToShowOrHide and any event handlers never run for a refused
                                // operator.
                                Response.End();
                            }
                        }
                        else
                        {
                            MsgBox.AccountReadErrorTip();
                            MsgBox.Alert(0, "对不起您没有权限访问该模块!");
                            Response.End();
                        }
                    }
                    else
                    {
                        MsgBox.NonLogTip();
                        MsgBox.Alert(0, "对不起您没有权限访问该模块!");
                        Response.End();
                    }
                }
                else
                {
                    // Pages without rights checks bind straight away on the first request.
                    BindData();
                }
                // Clearing the search flag on each first request makes GetDataSet use
                // DefaultDataSet until btnSearch_Click sets the flag again.
                this.ViewState["search"] = null;
            }
            else
            {
                CheckRightsOnPostBack();
            }
            if (IsNeedCheckRights)
            {
                // Runs on every request, postbacks included, and only after the checks above have
                // passed, so a subclass can disable controls by the operator's rights each time.
                CheckToShowOrHide();
            }
        }

        /// <summary>
        /// Refuses a postback from an operator without the page's browse right, before its event
        /// handlers run. Pages that call base.Page_Load only on the first request call it themselves.
        /// </summary>
        protected void CheckRightsOnPostBack()
        {
            // Unlike the first-request path, this neither calls IsOperatorLogged nor reads the
            // operator id; only JudgeRights decides.
            if (IsNeedCheckRights && !JudgeRights(BrowerRightsIntValue))
            {
                MsgBox.NonRightsTip();
                MsgBox.Alert(0, "对不起您没有权限访问该模块!");
                Response.End();
            }
        }
        #endregion

        #region 权限状态提取
        protected bool IsNeedCheckRights
        {
            get { return _isNeedCheckRights; }
            set { _isNeedCheckRights = value; }
        }
        public static string ChoiceRights(string rightsListCtrlInstanceName)
        {
            return Util.ChoiceRights(rightsListCtrlInstanceName);
        }
        /// <summary>
        /// Negative values read as 0; for example a stored -5 gives 0, while positive values pass
        /// through unchanged.
        /// </summary>
        protected int BrowerRightsIntValue
        {
            get
            {
                if (_browerRightsIntValue < 0)
                {
                    return 0;
                }
                else
                {
                    return _browerRightsIntValue;
                }
            }
            set { _browerRightsIntValue = value; }
        }
        #endregion

        #region 分页操作相关（控件和功能函数）

        /// <summary>
        /// Sort state for the current request only, since each request builds a new page object:
        /// gri_Sorting sets these fields and gri_RowCreated reads them, while the copy that
        /// survives postbacks is kept in the grid's Attributes.
        /// </summary>
        protected string sortExpression = "";
        protected string sortDirection = "ASC";

        /// <summary>
        /// 每页记录数
        /// </summary>
        protected virtual int PageSize()
        {
            // Ten rows per page unless a subclass overrides it; PageCount, OverPage and ModPage
            // all divide RecordCount by this value.
            return 10;
        }
        /// <summary>
        /// 当前页码
        /// </summary>
        protected int PageIndex()
        {
            // A missing index defaults to page 1, and that value is stored so later calls in the
            // same request see it.
            if (this.ViewState["PageIndex"] == null)
            {
                this.ViewState["PageIndex"] = 1;
            }
            // Goes through ToString because txtGoPage_TextChanged stores the raw text box string,
            // while the other pager handlers store ints.
            return Util.ChangeStrToInt(this.ViewState["PageIndex"].ToString());
        }
        /// <summary>
        /// 记录(列表)总数
        /// </summary>
        protected virtual int RecordCount()
        {
            // The count is read once and cached in ViewState; btnSearch_Click clears it so the
            // next call reads it again under the new filter.
            if (this.ViewState["RecordCount"] == null)
            {
                // Takes the first cell of the first row of PageDataSet's first table, so an
                // override must return the total count there; the base PageDataSet returns null,
                // and this line then throws NullReferenceException.
                this.ViewState["RecordCount"] = PageDataSet().Tables[0].Rows[0][0];
            }
            return Convert.ToInt32(this.ViewState["RecordCount"]);
        }

        /// <summary>
        /// 总页数
        /// </summary>
        protected int PageCount()
        {
            // Whole pages plus one for a partial last page: 25 records at 10 per page give 2 + 1 =
            // 3, 20 records give 2 + 0 = 2, and 0 records give 0.
            return RecordCount() / PageSize() + OverPage();
        }

        /// <summary>
        /// 计算当前记录数是否输出一页
        /// </summary>
        public int OverPage()
        {
            int overpage = 0;
            // 1 when the last page is only partly filled, e.g. 25 % 10 = 5 gives 1, while 20 % 10
            // = 0 gives 0.
            if (RecordCount() % PageSize() != 0)
                overpage = 1;
            else
                overpage = 0;
            return overpage;
        }

        /// <summary>
        /// Returns 1 only when the records exactly fill whole pages and there is at least one; 20
        /// records at 10 per page give 1, while 25 or 0 records give 0.
        /// </summary>
        public int ModPage()
        {
            int modpage = 0;
            if (RecordCount() % PageSize() != 0 || RecordCount() == 0)
                modpage = 0;
            else
                modpage = 1;
            return modpage;
        }

        /// <summary>
        /// 上一页导航
        /// </summary>
        protected void lbtnPrev_Click(object sender, System.EventArgs e)
        {
            // On page 1 the index is left unchanged and a notice is shown, but the grid is still
            // rebound below.
            if (PageIndex() > 1)
            {
                this.ViewState["PageIndex"] = PageIndex() - 1;
            }
            else
            {
                MsgBox.Alert(0, "已经是首页了");
            }

            //绑定代码开始


            BindData();
            //绑定代码结束

        }
        /// <summary>
        /// 下一页导航
        /// </summary>
        protected void lbtnNext_Click(object sender, System.EventArgs e)
        {
            // Moves forward only while pages remain; with PageCount 3 and index 3 the index stays
            // 3 and a notice is shown instead.
            if (PageCount() > PageIndex())
            {
                this.ViewState["PageIndex"] = PageIndex() + 1;
            }
            else
            {
                MsgBox.Alert(0, "已经是最后一页了");
            }

            //绑定代码开始

            BindData();

            //绑定代码结束
        }

        /// <summary>
        /// 指定页导航
        /// </summary>
        protected void txtGoPage_TextChanged(object sender, System.EventArgs e)
        {
            // This handler must be wired to a TextBox, since sender is cast to one.
            System.Web.UI.WebControls.TextBox tTextbox = (System.Web.UI.WebControls.TextBox)sender;
            // Only values above PageCount are refused here; anything else is stored as the raw
            // text and parsed again by PageIndex.
            if (Util.ChangeStrToInt(tTextbox.Text.ToString()) > PageCount())
            {
                MsgBox.Alert(0, "页面超出范围了");
            }
            else
            {
                this.ViewState["PageIndex"] = tTextbox.Text;
            }

            //绑定代码开始

            BindData();

            //绑定代码结束
        }

        /// <summary>
        /// 最后页导航
        /// </summary>
        protected void lbtnLast_Click(object sender, System.EventArgs e)
        {
            // With 0 records PageCount is 0, so 0 is stored as the index.
            this.ViewState["PageIndex"] = PageCount();

            BindData();
        }

        /// <summary>
        /// 第一页导航
        /// </summary>
        protected void lbtnFirst_Click(object sender, System.EventArgs e)
        {
            this.ViewState["PageIndex"] = 1;

            BindData();
        }

        protected static string GetStr()
        {
            // Reads the application state entry "test"; if that entry is missing, ToString on null
            // throws NullReferenceException.
            return HttpContext.Current.Application["test"].ToString();
        }
        #endregion

        #region 查询&排序&页面生命周期相关重写
        /// <summary>
        /// Left empty; paging in this class goes through the link-button handlers above, which keep
        /// the index in ViewState.
        /// </summary>
        protected void gri_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
        }
        /// <summary>
        /// 确定查询
        /// </summary>
        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            // Turns on search mode so GetDataSet calls SearchDataSet; resetting PageIndex and
            // RecordCount sends the user back to page 1 and makes RecordCount re-read PageDataSet
            // for the new filter.
            this.ViewState["search"] = "search";
            this.ViewState["PageIndex"] = null;
            this.ViewState["RecordCount"] = null;
            this.BindData();
        }
        /// <summary>
        /// 变更排序方向和排序字段
        /// </summary>
        protected virtual void gri_Sorting(object sender, GridViewSortEventArgs e)
        {
            //记录排序字段
            sortExpression = e.SortExpression.ToString();

            //切换排序方向：降序显示当前页
            sortDirection = "DESC";
            //ASC升序显示当前页
            if (((GridView)sender).Attributes["SortDirection"] == "DESC")
            {
                // The direction alternates on each click whatever the column: the first sort is
                // DESC, the next ASC, then DESC again, based on the grid's SortDirection attribute
                // from the previous sort.
                sortDirection = "ASC";
            }
            ((GridView)sender).Attributes["SortExpression"] = sortExpression;
            ((GridView)sender).Attributes["SortDirection"] = sortDirection;


            // Rebinds from search or default data depending on the search flag; BindData reads the
            // two attributes just written and applies them as the DataView sort.
            BindData(this.GetDataSet(), ((GridView)sender));
        }

        protected void gri_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Reads GridView's own SortExpression and SortDirection properties, not the attributes
            // that gri_Sorting writes.
            GridView oriGV = (GridView)sender;
            if (oriGV.SortExpression.Length > 0)
            {
                // -1 means no column's SortExpression matched, and then no sort classes are added
                // to any cell.
                int sortColumnIndex = -1;
                foreach (DataControlField field in oriGV.Columns)
                {
                    if (field.SortExpression == oriGV.SortExpression)
                    {
                        sortColumnIndex = oriGV.Columns.IndexOf(field);
                        break;
                    }
                }
                if (sortColumnIndex > -1)
                {
                    if (e.Row.RowType == DataControlRowType.Header)
                    {
                        e.Row.Cells[sortColumnIndex].CssClass +=
                        oriGV.SortDirection == SortDirection.Ascending ? " sortascheader" : " sortdescheader";
                    }
                    else if (e.Row.RowType == DataControlRowType.DataRow)
                    {
                        // Data rows alternate by RowIndex parity, so even and odd rows of the
                        // sorted column get different classes.
                        e.Row.Cells[sortColumnIndex].CssClass +=
                        e.Row.RowIndex % 2 == 0 ? " sortaltrow" : "sortrow";
                    }
                }
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Clicking sets a light grey background, but the next mouseout restores the colour
                // saved at mouseover, so the click colour lasts only while the pointer stays on
                // the row.
                e.Row.Attributes.Add("onclick", "this.style.backgroundColor='#f1f1f1'");
                // The colour from before the hover is kept in the page-wide script variable
                // currentcolor, which the onmouseout handler reads back.
                e.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#FFFF99',this.style.fontWeight='';");//onmouseover 事件(光标移动到上面以后,显示的背景色)
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor,this.style.fontWeight='';");//onmouseout 事件(光标移动开后,显示的背景色)
            }
        }


        protected void dl_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            // Only item and alternating-item rows get the hover scripts; header, footer and
            // separator items are left as they are.
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                e.Item.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#E5F6FE',this.style.fontWeight='';");//onmouseover 事件(光标移动到上面以后,显示的背景色)
                e.Item.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor,this.style.fontWeight='';");//onmouseout 事件(光标移动开后,显示的背景色)
            }

        }


        /// <summary>
        /// Left empty; nothing is changed before the grid renders.
        /// </summary>
        protected void gri_PreRender(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs for each row as the grid creates it, including during the DataBind that gri_Sorting
        /// triggers, so the sortExpression and sortDirection fields set there are current when
        /// headers are built.
        /// </summary>
        protected void gri_RowCreated(object sender, GridViewRowEventArgs e)
        {
            GridView oriGV = (GridView)sender;
            if (e.Row.RowType == DataControlRowType.Header)
            {
                foreach (TableCell cell in e.Row.Cells)
                {
                    // Every header cell that holds a control gets the marker appended; the first
                    // control is cast to LinkButton, so a header whose first control is another
                    // type throws InvalidCastException.
                    if (cell.Controls.Count > 0)
                    {
                        string oriText = ((LinkButton)cell.Controls[0]).Text;

                        ((LinkButton)cell.Controls[0]).Text = oriText.Replace(oriText, oriText + "<font face='Webdings'>6</font>");
                    }

                    // DataControlLinkButton is not a public type, so it is matched by its full
                    // type name; GridView builds it for sortable column headers.
                    if (cell.Controls.Count > 0 && cell.Controls[0].GetType().ToString() == "System.Web.UI.WebControls.DataControlLinkButton")
                    {
                        // A sort header link's CommandArgument holds its column's sort expression,
                        // so this picks out the column that was just sorted.
                        if (((LinkButton)cell.Controls[0]).CommandArgument == this.sortExpression)
                        {
                            string oriText = ((LinkButton)cell.Controls[0]).Text;
                            // Only a descending sort changes the marker; an ascending sort keeps
                            // the marker appended above.
                            if (this.sortDirection == "DESC")
                            {
                                ((LinkButton)cell.Controls[0]).Text = oriText.Replace("6", "5");
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region 子页面的默认查询、搜索、页面数据集函数
        /// <summary>
        /// Subclass hook for the normal listing; returning null, as here, makes BindData(ds, gv)
        /// leave the grid unbound.
        /// </summary>
        protected virtual System.Data.DataSet DefaultDataSet()
        {
            return null;
        }
        protected virtual System.Data.DataSet SearchDataSet()
        {
            return null;
        }
        protected DataSet GetDataSet()
        {
            // The search flag, set by btnSearch_Click and cleared on each first request, decides
            // which hook runs.
            return this.ViewState["search"] != null ? this.SearchDataSet() : this.DefaultDataSet();
        }
        /// <summary>
        /// Must return a table whose first cell holds the record count that RecordCount caches.
        /// </summary>
        protected virtual System.Data.DataSet PageDataSet()
        {
            return null;
        }

        #endregion            

        #region 数据绑定逻辑提取
        protected void BindData(System.Data.DataSet ds, GridView gvName)
        {

            // A null data set, or one with no tables, gives a null view, and then the grid keeps
            // whatever it showed before.
            DataView dv = ChangeDsToDv(ds);

            if (dv != null)
            {
                string sortExpression;
                string sortDirection;
                sortExpression = gvName.Attributes["SortExpression"];
                sortDirection = gvName.Attributes["SortDirection"];
                // Sorting applies only when both attributes are set, which happens once
                // gri_Sorting has run for this grid; the sort string then reads like "Price DESC".
                if (!string.IsNullOrEmpty(sortExpression) && !string.IsNullOrEmpty(sortDirection))
                {
                    dv.Sort = String.Format("{0} {1}", sortExpression, sortDirection);
                }

                gvName.DataSource = dv;
                gvName.DataBind();
            }

        }
        #endregion

        #region 根据用户加载的子页面，设置子页面某些GR控件是否显示，以满足系统细致化和可控化共存
        /// <summary>
        /// Disables the per-row edit link and delete button, and the delete-all button, according
        /// to the edit and delete rights.
        /// </summary>
        protected void ShowOrHideGVCtrlByRights(GridView gv, int editRightsId, int delRightsId, string hlInRowCtrlId, string lbInRowCtrlId, LinkButton lbDelAllCtrl)
        {
            bool editFlag = JudgeRights(editRightsId), delFlag = JudgeRights(delRightsId);

            // Uses the second-to-last column; with 8 columns the controls are looked up in cell 6.
            int colNum = gv.Columns.Count - 2;//处理那些还额外定义了一个操作列的GR时

            HyperLink hlInRowCtrl;
            LinkButton lbInRowCtrl;

            // The whole block runs only when the operator holds neither right; if either right is
            // held, nothing is changed.
            if (!(editFlag || delFlag))
            {
                for (int row_position = 0; row_position < gv.Rows.Count; row_position++)
                {
                    if (!editFlag)
                    {
                        // A null or empty link id skips the edit links entirely.
                        if (hlInRowCtrlId != null)
                        {
                            if (hlInRowCtrlId.Length != 0)
                            {
                                hlInRowCtrl = (HyperLink)gv.Rows[row_position].Cells[colNum].FindControl(hlInRowCtrlId);
                                hlInRowCtrl.Enabled = false;
                            }
                        }

                    }
                    if (!delFlag)
                    {
                        lbInRowCtrl = (LinkButton)gv.Rows[row_position].Cells[colNum].FindControl(lbInRowCtrlId);
                        lbInRowCtrl.Enabled = false;
                        // Clearing OnClientClick removes the button's client script, so the
                        // disabled button runs no script when clicked.
                        lbInRowCtrl.OnClientClick = null;

                    }
                }

                if (!delFlag)
                {
                    // The delete-all button is optional and is skipped when null.
                    if (lbDelAllCtrl != null)
                    {
                        lbDelAllCtrl.Enabled = false;
                        lbDelAllCtrl.OnClientClick = null;
                    }
                }
            }

        }
        #endregion

        #region GridView认识的数据集绑定载体转化
        protected DataView ChangeDsToDv(DataSet ds)
        {
            DataView dv = null;
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    // Returns the first table's DefaultView, so a sort set on it later changes
                    // that table's shared default view.
                    dv = ds.Tables[0].DefaultView;
                }
            }
            return dv;
        }
        #endregion

        #region  用户角色树相关逻辑提取
        /// <summary>
        /// Builds an audience string: "everyone" when chkALL is checked (it wins over
        /// chkALLMember), "everymember" when only chkALLMember is checked, and otherwise the
        /// selected list values joined by "|".
        /// </summary>
        protected string GetProductAvailablePersonList(HtmlInputCheckBox chkALLMember, HtmlInputCheckBox chkALL, CheckBoxList cblMR)
        {
            StringBuilder strbAvailablePerson = new StringBuilder();
            if (chkALLMember.Checked || chkALL.Checked)
            {
                if (chkALL.Checked)
                {
                    strbAvailablePerson = new StringBuilder();
                    strbAvailablePerson.Append("everyone");

                    return strbAvailablePerson.ToString();
                }
                if (chkALLMember.Checked)
                {
                    strbAvailablePerson = new StringBuilder();
                    strbAvailablePerson.Append("everymember");

                    return strbAvailablePerson.ToString();
                }
            }
            else
            {
                strbAvailablePerson = new StringBuilder();
                for (int i = 0; i < cblMR.Items.Count; i++)
                {
                    if (cblMR.Items[i].Selected)
                    {

                        // Values are trimmed; selecting items "3 " and "7" builds "3|7|" at this
                        // point.
                        strbAvailablePerson.Append(cblMR.Items[i].Value.Trim());
                        strbAvailablePerson.Append("|");
                    }
                }
            }
            // Drops the trailing "|", so "3|7|" becomes "3|7"; with nothing selected the result is
            // an empty string.
            return strbAvailablePerson.Length == 0 ? string.Empty : strbAvailablePerson.ToString().Substring(0, (strbAvailablePerson.ToString().Length) - 1);
        }
        #endregion

        #region 默认行集和条件查询行集的绑定逻辑抽象

        /// <summary>
        /// Called by Page_Load on every request when rights are checked; a subclass overrides it to
        /// disable controls, for example through ColumnsShowOrHideRights.
        /// </summary>
        protected virtual void CheckToShowOrHide()
        {

        }

        /// <summary>
        /// 升级版,视图状态下的选择性控件隐藏
        /// </summary>
        /// <param name="griName">grid名称</param>
        /// <param name="lbDelName">删除按钮名称</param>
        /// <param name="delRights">删除按钮适应的权限号</param>
        /// <param name="hyEditname">编辑按钮名称</param>
        /// <param name="editRights">编辑按钮适应的权限号</param>
        protected void ColumnsShowOrHideRights(GridView griName, string lbDelName, int delRights, string hyEditname, int editRights)
        {
            // Walks every rendered row; each row must contain both named controls, since the cast
            // results are used directly.
            int cellCount = griName.Rows.Count;
            for (int i = 0; i < cellCount; i++)
            {
                LinkButton lbTmp = (LinkButton)griName.Rows[i].FindControl(lbDelName);
                // JudgeRights is evaluated again for each row, and every row gets the same result.
                lbTmp.Enabled = JudgeRights(delRights);
                if (!lbTmp.Enabled)
                {
                    // A disabled delete button also loses its client script, so clicking it runs
                    // nothing.
                    lbTmp.OnClientClick = null;
                }

                HyperLink hyTmp = (HyperLink)griName.Rows[i].FindControl(hyEditname);
                hyTmp.Enabled = JudgeRights(editRights);
            }
        }

        /// <summary>
        /// 提供默认的数据集查询方法(必须要在webForm_Load方法调用)
        /// </summary>
        protected virtual void BindData()
        {

        }
        /// <summary>
        /// 绑定集合前额外的数据
        /// </summary>
        protected virtual void BindExtraData()
        {

        }





        #endregion

        #region 通用操作提取（批量删除、停用、启用、基于权限删除）
        protected void DeleteInBatch(int RightsId, string DelArrayValue)
        {

            if ((JudgeRights(RightsId)))
            {
                // Ids come comma separated, so "4,9,12" gives three calls to DeleteRecord(string);
                // an empty string still splits into one empty id.
                string[] aa = DelArrayValue.Split(',');
                int count = 0;
                for (int i = 0; i < aa.Length; i++)
                {

                    // A record counts as deleted only when the subclass's DeleteRecord returns
                    // more than 0; the base versions always return 0.
                    if (DeleteRecord(aa[i].ToString()) > 0)
                    {
                        count++;
                    }
                }
                if (count == 0)
                {
                    MsgBox.Alert(0, "删除记录失败");
                }
                else
                {
                    // With "4,9,12" and two successes, the message reports 3 attempted and 2
                    // succeeded.
                    MsgBox.Alert(1, "进行" + aa.Length + "条记录删除操作,成功" + count + "条");
                }
                // The list is rebound whether or not anything was deleted, and also in the branch
                // where the right is missing.
                BindData();
            }
            else
            {
                MsgBox.Alert(0, "没有执行删除操作的权限");
                BindData();
            }
        }
        /// <summary>
        /// Overridable delete hooks; DeleteInBatch calls only the string overload.
        /// </summary>
        protected virtual int DeleteRecord(int paramInt)
        {
            return 0;
        }
        protected virtual int DeleteRecord(string paramStr)
        {
            return 0;

        }
        /// <summary>
        /// 批量执行操作
        /// </summary>
        /// <param name="gv">Grid</param>
        /// <param name="cbxId">复选框ID</param>
        /// <param name="paramCellNo">列编号</param>
        /// <param name="isTemplateColumn">是否模板列</param>
        /// <param name="HFName">隐藏列名称</param> 
        /// <param name="isHiddenField">是否隐藏列</param>
        /// <param name="d">执行的委托方法</param>
        protected void SuspendOrRestartInBatch(GridView gv, string cbxId, int paramCellNo, bool isTemplateColumn, string HFName, bool isHiddenField, BatchDelegate d)
        {
            // id and strID keep the values of the row being handled, so the error message names
            // the row that failed.
            int id = 0;
            string strID = string.Empty;
            for (int i = 0; i < gv.Rows.Count; i++)
            {
                // Each row must contain the checkbox; rows that are not checked are skipped.
                CheckBox checkItem = (CheckBox)gv.Rows[i].FindControl(cbxId);
                if (checkItem.Checked)
                {
                    try
                    {
                        if (!isHiddenField)
                        {
                            // Both branches read the trimmed text of cell paramCellNo in the same
                            // way.
                            if (isTemplateColumn)
                            {
                                strID = gv.Rows[i].Cells[paramCellNo].Text.Trim();
                            }
                            else
                            {
                                strID = gv.Rows[i].Cells[paramCellNo].Text.Trim();
                            }
                        }
                        else
                        {
                            // With isHiddenField set, the id comes from a HiddenField in the row
                            // instead, and paramCellNo is not used.
                            strID = ((HiddenField)gv.Rows[i].FindControl(HFName)).Value.Trim();
                        }
                        id = Util.ChangeStrToInt(strID);
                        // The delegate is called once per checked row with the parsed id; anything
                        // it returns is ignored.
                        d(id);
                    }
                    catch (Exception)
                    {
                        // Any exception, from reading the id or from the delegate, ends the loop
                        // after this notice; rows handled before it stay handled.
                        MsgBox.Alert(-1, "编号为[" + strID + "]列数据操作发生错误！");
                        return;
                    }
                    // This notice is issued after each checked row that succeeds, not once at the
                    // end.
                    MsgBox.Alert(2, "批量操作顺利完成！");
                }
            }
        }

        /// <summary>
        /// Overridable operations; the base versions do nothing and return 0.
        /// </summary>
        protected virtual int SuspendMember(int autoId)
        {
            return 0;
        }
        protected virtual int ReStartMember(int AutoId)
        {
            return 0;
        }
        protected virtual int SuspendOperator(int autoId)
        {
            return 0;
        }
        protected virtual int ReStartOperator(int AutoId)
        {
            return 0;
        }

        #endregion

        #region  基于Rights类服务程序的权限控制
        /// <summary>
        /// Does nothing when the operator id is "admin" in any letter case; for other operators it
        /// disables each enabled rights checkbox whose right the operator does not hold, so that
        /// item cannot be ticked.
        /// </summary>
        protected void HandleCurrentUserRights(string rightsControlInstanceName)
        {
            if (!GetLoggedOperatorId().ToLower().Equals("admin"))
            {
                // Looks the control up on the page handling the current request, which must be a
                // Page, and searches only its direct children for CheckBoxLists.
                Page p = (Page)HttpContext.Current.Handler;
                foreach (Control c in p.FindControl(rightsControlInstanceName).Controls)
                {
                    if (c is CheckBoxList)
                    {
                        CheckBoxList cbl = (CheckBoxList)c;

                        for (int l = 0; l < cbl.Items.Count; l++)
                        {
                            // Items that are already disabled stay disabled; only enabled items
                            // are evaluated again.
                            if (cbl.Items[l].Enabled)
                            {
                                // Each item's value is a right number, parsed with
                                // Util.ChangeStrToInt.
                                if (JudgeRights(Util.ChangeStrToInt(cbl.Items[l].Value.Trim())))
                                {
                                    cbl.Items[l].Enabled = true;
                                }
                                else
                                {
                                    cbl.Items[l].Enabled = false;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 展示角色权限
        /// </summary>
        /// <param name="rightsControlInstanceName"></param>
        /// <param name="rightsList"></param>
        protected void ShowOperatorRights(String rightsControlInstanceName,string rightsList)
        {
            // The control must exist on the current page; FindControl's result is used directly.
            Page p = (Page)HttpContext.Current.Handler;
            foreach (Control c in p.FindControl(rightsControlInstanceName).Controls)
            {
                if (c is CheckBoxList)
                {
                    CheckBoxList cbl = (CheckBoxList)c;
                    for (int m = 0; m < cbl.Items.Count; m++)
                    {
                        if (cbl.Items[m].Enabled)
                        {
                            // Each enabled item is unticked first so the ticks end up matching
                            // rightsList; disabled items keep their selection.
                            cbl.Items[m].Selected = false;
                            // Convert.ToInt32 throws FormatException on an item value that is not
                            // numeric.
                            if (JudgeRights(Convert.ToInt32(cbl.Items[m].Value.Trim()), rightsList))
                            {
                                cbl.Items[m].Selected = true;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region 数值运算转换(字符串转化为整型、小数，日期运算，随机码)
        /// <summary>
        /// 仅仅适用于文本框，非强制
        /// </summary>
        /// <param name="s"></param>
        protected decimal ConvertToDecimal(string s)
        {
            return Util.ConvertToDecimal(s);
        }
        protected DateTime ConvertToDateTime(string s)
        {
            return Util.ConvertToDateTime(s);
        }

        protected int ConvertToInt(string s)
        {
            return Util.ConvertToInt(s);
        }

        protected string CreateCoupon(string prefix, int num)
        {
            // num coupon numbers joined by "|" (Coupon_Add splits them); Util.CreateCoupon makes one.
            string[] coupons = new string[num > 0 ? num : 0];
            // For example num 3 gives three codes joined as "A|B|C", while num 0 or a negative num
            // gives an empty array and so an empty string.
            for (int i = 0; i < coupons.Length; i++)
            {
                coupons[i] = Util.CreateCoupon(prefix, 10);
            }
            return string.Join("|", coupons);
        }
        protected string CutString(string inputString, int len)
        {
            return Util.CutString(inputString, len);
        }
        protected string UrlParamEncrypt(string oriValue)
        {
            // Base64 of the bytes in the server's default encoding; "+" becomes "%2B" so the query
            // string does not read it back as a space.
            return Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(oriValue)).Replace("+", "%2B");
        }
        protected string UrlParamDecrypt(string urlParamName)
        {
            string urlInput = Util.GetPageParams(urlParamName);
            // Reverses UrlParamEncrypt: a blank parameter gives an empty string, otherwise "%2B"
            // turns back into "+" before decoding, and Convert.FromBase64String throws
            // FormatException on invalid input; the text matches only when both ends use the same
            // default encoding.
            return string.IsNullOrEmpty(urlInput.Trim()) ? string.Empty : System.Text.Encoding.Default.GetString(Convert.FromBase64String(urlInput.Replace("%2B", "+")));
        }
        #endregion

        #region 基础选项转化（字符串转化为合适类型，不能转换则产生规范脱离该函数库）
        protected string EncryptPassword(string PasswordString, string PasswordFormat)
        {
            return Util.EncryptPassword(PasswordString, PasswordFormat);
        }

        protected bool IsNumber(string str)
        {
            return Util.IsNumber(str);
        }

        protected bool CheckEmail(string emailToCheck)
        {
            return Util.CheckEmail(emailToCheck);
        }

        protected bool CheckNameOrUserId(string stringToCheck)
        {
            return Util.CheckNameOrUserId(stringToCheck);
        }

        protected bool CheckNumRangeHundred(Object obj)
        {
            return Util.CheckNumRangeHundred(obj);
        }

        protected bool DatePatternAllRight(HtmlInputText txtStartDate, HtmlInputText txtEndDate)
        {
            return Util.DatePatternAllRight(txtStartDate, txtEndDate);
        }

        protected string GetTimeSpanStrByTwoTimePoint(DateTime dtBegin, DateTime dtEnd)
        {
            return Util.GetTimeSpanStrByTwoTimePoint(dtBegin, dtEnd);
        }

        protected bool ChangeStrToBool(string strOrBit)
        {
            return Util.ChangeStrToBool(strOrBit);
        }

        protected bool IsFloat(string strData)
        {
            return Util.IsFloat(strData);
        }

        /// <summary>
        /// Returns the text of the first selected item, or an empty string when no item is
        /// selected.
        /// </summary>
        protected string GetDDLCheckedText(DropDownList ddl)
        {
            string strTmp = string.Empty;
            for (int i = 0; i < ddl.Items.Count; i++)
            {
                if (ddl.Items[i].Selected)
                {
                    strTmp = ddl.Items[i].Text;
                    break;
                }
            }
            return strTmp;
        }

        protected string GetDDLCheckedText(HtmlSelect ddl)
        {
            string strTmp = string.Empty;
            for (int i = 0; i < ddl.Items.Count; i++)
            {
                if (ddl.Items[i].Selected)
                {
                    strTmp = ddl.Items[i].Text;
                    break;
                }
            }
            return strTmp;
        }

        protected int GetPageParamsAndToInt(string param)
        {
            return Util.GetPageParamsAndToInt(param);
        }

        protected string GetPageParam(string paramName)
        {
            return Util.GetPageParams(paramName);
        }

        public decimal ChangeStrToDecimal(string strDecimal)
        {
            return Util.ChangeStrToDecimal(strDecimal);
        }

        public static int ChangeStrToInt(string strInt)
        {
            return Util.ChangeStrToInt(strInt);
        }

        public static short ChangeStrToShort(string strSmallInt)
        {
            return Util.ChangeStrToShort(strSmallInt);
        }

        protected string TrimSpaces(object o)
        {
            return Util.TrimSpaces(o);
        }

        protected decimal TruncateDecimalNum(decimal num, int n)
        {
            return Util.TruncateDecimalNum(num, n);
        }

        protected decimal GetNonRmbValueFromRmbValue(decimal rmbValue, decimal fROE)
        {
            return Util.GetNonRmbValueFromRmbValue(rmbValue, fROE);
        }

        protected string ChangeCheckStatusToString(bool b_val_pass)
        {
            return Util.ChangeCheckStatusToString(b_val_pass);
        }

        protected int GetRequestAndAlterToInt(string strParam)
        {
            return Util.GetRequestAndAlterToInt(strParam);
        }


        /// <summary>
        /// 搜索框多条件选择方法
        /// </summary>
        /// <param name="ddlSearchChains"></param>
        /// <param name="txtSearchKeyWords"></param>
        /// <param name="searchType"></param>
        protected void MultiConditionSearch(DropDownList ddlSearchChains, HtmlInputText txtSearchKeyWords, HtmlInputText txtStartDate, HtmlInputText txtEndDate, out bool chainFlag, out bool allInvalidFlag, out int searchType, out string startDate, out string endDate, out string keyWord)
        {
            Util.MultiConditionSearch(ddlSearchChains, txtSearchKeyWords, txtStartDate, txtEndDate, out chainFlag, out allInvalidFlag, out searchType, out startDate, out endDate, out keyWord);
        }
        #endregion

        #region 操作列表权限相关读写操作

        protected void JudgeOpeationList(string accountId, string rightsListCtrlInstanceName)
        {
            Util.JudgeOpeationList(accountId, rightsListCtrlInstanceName);
        }

        protected void JundgeOperationListEdit(string accountId, string rightsListCtrlInstanceName)
        {
            Util.JundgeOperationListEdit(accountId, rightsListCtrlInstanceName);
        }

        private void ClearRightsList(string RightsListCtrlInstance)
        {
            Util.ClearRightsList(RightsListCtrlInstance);
        }
        #endregion

        #region 常用下拉控件绑定操作

        protected static void BindCtrlCBL(System.Data.DataSet ds, string textField, string valueField, CheckBoxList cblControlName)
        {
            Util.BindCtrlCBL(ds, textField, valueField, cblControlName);
        }

        protected static void BindRBL(System.Data.DataSet ds, string textField, string valueField, RadioButtonList rbl)
        {
            Util.BindRBL(ds, textField, valueField, rbl);
        }

        /// <summary>
        /// Matches values without regard to case or surrounding spaces; the first match is
        /// selected, and with no match the current selection stays as it was.
        /// </summary>
        protected void SetSelectedItem(RadioButtonList list, string strValue)
        {
            for (int i = 0; i < list.Items.Count; i++)
            {
                if (list.Items[i].Value.Trim().ToLower().Equals(strValue.ToLower().Trim()))
                {
                    list.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Same rule as SetSelectedItem, applied to the item text instead of the value.
        /// </summary>
        protected void SetSelectedItemByText(RadioButtonList list, string strText)
        {
            for (int i = 0; i < list.Items.Count; i++)
            {
                if (list.Items[i].Text.Trim().ToLower().Equals(strText.ToLower().Trim()))
                {
                    list.SelectedIndex = i;
                    break;
                }
            }
        }

        protected void SetSelectedItem(DropDownList list, string strValue)
        {
            for (int i = 0; i < list.Items.Count; i++)
            {
                if (list.Items[i].Value.Trim().ToLower().Equals(strValue.ToLower().Trim()))
                {
                    list.SelectedIndex = i;
                    break;
                }
            }
        }

        protected void SetSelectedItem(HtmlSelect list, string strValue)
        {
            for (int i = 0; i < list.Items.Count; i++)
            {
                // Here the searched value is lowercased but not trimmed, so " abc" does not match
                // an item valued "abc".
                if (list.Items[i].Value.Trim().ToLower().Equals(strValue.ToLower().ToString()))
                {
                    list.SelectedIndex = i;
                    break;
                }
            }
        }

        protected void SetSelectedItemByText(DropDownList list, string strText)
        {
            for (int i = 0; i < list.Items.Count; i++)
            {
                if (list.Items[i].Text.Trim().ToLower().Equals(strText.ToLower().Trim()))
                {
                    list.SelectedIndex = i;
                    break;
                }
            }
        }

        protected void SetSelectedItemByText(HtmlSelect list, string strText)
        {
            for (int i = 0; i < list.Items.Count; i++)
            {
                if (list.Items[i].Text.Trim().ToLower().Equals(strText.ToLower().Trim()))
                {
                    list.SelectedIndex = i;
                    break;
                }
            }
        }

        protected void BindCtrlDDL(System.Data.DataSet ds, string textField, string valueField, DropDownList ddlControlName)
        {
            Util.BindCtrlDDL(ds, textField, valueField, ddlControlName);
        }

        protected void BindCtrlHTMLDDL(System.Data.DataSet ds, string textField, string valueField, HtmlSelect ddlControlName)
        {
            Util.BindCtrlHTMLDDL(ds, textField, valueField, ddlControlName);
        }
        protected void BindCtrlLB(System.Data.DataSet ds, string textField, string valueField, ListBox ddlControlName)
        {
            Util.BindCtrlLB(ds, textField, valueField, ddlControlName);
        }
        #endregion

        #region 基于DataSet的常用信息提示
        protected bool CheckDataSet(DataSet ds)
        {
            return Util.CheckDataSet(ds);
        }
        protected void CheckToGiveNonDataTips(GridView gvName, Label lblTips)
        {
            Util.CheckToGiveNonDataTips(gvName, lblTips);
        }
        protected void CheckToGiveNonDataTips(GridView gvName, Label lblTips, string strToShow)
        {
            Util.CheckToGiveNonDataTips(gvName, lblTips, strToShow);
        }
        #endregion

        #region 处理页面上综合使用grid，repeater与其他基础控件形成的页面元素的显示，隐藏及禁用
        protected void HideSingleRowControlByAssignedCellNameAndValue(GridView gridView, string ctrlName, string ctrlType, string value, int cellNo)
        {
            Util.HideSingleRowControlByAssignedCellNameAndValue(gridView, ctrlName, ctrlType, value, cellNo);
        }
        #endregion

        #region 浏览器对象工具栏图标显示控制
        private void HandleBrowerBarInfo()
        {
            Util.HandleBrowerBarInfo();
        }
        #endregion

        #region  Ajax概念引入控制程序---控件附加客户端脚本回调CallBack （自定义输出方式）
        /// <summary>
        /// 自定义文本跨页访问概念
        /// </summary>
        /// <param name="ContainerId">main区域的各个楔入容器</param>
        /// <param name="btn">触发按钮</param>
        protected void Prepare(string ContainerId,HtmlInputButton btn)
        {
            // Uses the handler of the current request, which must be a Page.
            Page p=(Page)HttpContext.Current.Handler;

            // The argument and context are script text: an empty string would leave them out of
            // the WebForm_DoCallback call (a script error), so the script literal "" is passed.
            string callBackRef = p.ClientScript.GetCallbackEventReference(p, "\"\"", "Refresh", "\"\"");
            // Clicking the button starts the client callback, and the callback's result is handed
            // to the script function Refresh.
            btn.Attributes.Add("onclick", callBackRef);

            StringBuilder callbackScript = new StringBuilder();
            callbackScript.Append("<script>\r\n");
            callbackScript.Append("function Refresh(DataFromServer){\r\n");
            // ContainerId is written into the script unchanged inside single quotes, so it must be
            // a client element id with no quote characters.
            callbackScript.Append("document.getElementById('");
            callbackScript.Append(ContainerId);
            callbackScript.Append("').innerHTML=DataFromServer;\r\n");
            callbackScript.Append("}\r\n</script>\r\n");

            // Registered under the page type and the key "Refresh"; ClientScriptManager ignores a
            // second block with the same type and key, so if Prepare runs twice on one page only
            // the first container is updated.
            p.ClientScript.RegisterClientScriptBlock(p.GetType(), "Refresh", callbackScript.ToString());
        }
        /// <summary>
        /// CallBack调转到自定义文本输出方式，回传给客户端的是txt文本
        /// </summary>
        protected string RenderControl(Control ctrl)
        {
            // Renders the control and its children into a string through an invariant-culture
            // writer, so the HTML can be returned as callback text.
            System.IO.StringWriter stringWriter = new System.IO.StringWriter(System.Globalization.CultureInfo.InvariantCulture);
            HtmlTextWriter htmlWriter = new HtmlTextWriter(stringWriter);
            ctrl.RenderControl(htmlWriter);
            // Flushing before reading the StringWriter makes sure all buffered output has been
            // written into it.
            htmlWriter.Flush();
            htmlWriter.Close();
            return stringWriter.ToString();
        }
        #endregion

        #region 权限相关的状态读写和权限逻辑
        protected string GetLoggedOperatorId()
        {           
            // Operator id from the cookie; Page_Load treats a blank id as an account that could
            // not be read.
            return MisaZoCookie.ReadOperatorId();
        }
        public String ReadOperatorCurrLanguage()
        {
            return MisaZoCookie.ReadOperatorCurrLanguage();
        }
        public void WriteOperatorCookie(string operatorId, string rightsList, TimeSpan ts, string languageName)
        {
            MisaZoCookie.WriteOperatorCookie(operatorId, rightsList, ts, languageName);
        }
        public void ReWriteLanguage(string languageName)
        {
            MisaZoCookie.ReWriteLanguage(languageName);
        }
        protected bool JudgeRights(int RightsID)
        {
            // A right counts only if it is listed in Global.AllRights and Util.JudgeRights grants
            // it; a number outside AllRights gives false without the second check.
            if (Util.JudgeRights(RightsID, Global.AllRights))
            {
                return Util.JudgeRights(RightsID);
            }
            else
            {
                return false;
            }
        }


        protected string JudgerRights(int RightsID)
        {
            // Same test as JudgeRights, returned as the string "true" or "false".
            if (Util.JudgeRights(RightsID, Global.AllRights))
            {
                if (Util.JudgeRights(RightsID))
                {

                    return "true";
                }
                else
                {
                    return "false";
                }
            }
            else
            {

                return "false";
            }

        }
        /// <summary>
        /// Checks a right against an explicit list instead of the current operator;
        /// ShowOperatorRights uses it for the list it is given.
        /// </summary>
        public static bool JudgeRights(int RightsID, string rightsList)
        {
            return Util.JudgeRights(RightsID, rightsList);
        }
        protected bool CheckLogStatus()
        {
            return Util.CheckLogStatus();
        }

        protected void CheckLoginExpireStatusAndReAct()
        {
            Util.CheckLoginExpireStatusAndReAct();

        }
        protected bool IsOperatorLogged()
        {
            return Util.IsOperatorLogged();
        }

        protected void OperatorExit()
        {
            Util.OperatorExit();
        }

        protected void ForwardToLogPageIfNonLog()
        {
            Util.ForwardToLogPageIfNonLog();
        }

        protected bool CheckRightsAndSupplyNoTips(int rightsId)
        {
            return Util.CheckRightsAndSupplyNoTips(rightsId);
        }
        protected bool CheckLogStatusAndRights(int rightsId)
        {
            return Util.CheckLogStatusAndRights(rightsId);
        }

        protected bool CheckRightsAndSupplyTips(int rightsId)
        {
            return Util.CheckRightsAndSupplyNoTips(rightsId);
        }
        protected bool CheckLogStatusAndRightsNoTips(int rightsId)
        {
            return Util.CheckLogStatusAndRightsNoTips(rightsId);
        }
        protected bool CheckLogStatusNoTips()
        {
            return Util.CheckLogStatusNoTips();
        }
        #endregion

        #region 综合应用GridView,Repeater,basicControls的页面显示和功能处理框架提取
        protected void HideMultiRowControlByRightsId(GridView gridView, string ctrlName, string ctrlType, int rightsId)
        {
            Util.HideMultiRowControlByRightsId(gridView, ctrlName, ctrlType, rightsId);
        }

        protected void EmptyGridViewCell(GridView gv, int cellNum)
        {
            Util.EmptyGridViewCell(gv, cellNum);
        }

        protected void HideMultiRowControlAndBatOpCtrlByRightsId(Page p, GridView gridView, string ctrlName, string ctrlType, int rightsId, string batCtrlName, string batCtrlType)
        {
            Util.HideMultiRowControlAndBatOpCtrlByRightsId(p, gridView, ctrlName, ctrlType, rightsId, batCtrlName, batCtrlType);
        }
        #endregion

        #region 统一后台权限分配
        protected void ClearRightsList()
        {
            // Unticks every enabled item in the CheckBoxLists directly under the control with id
            // "Rights1"; that control must exist on the page, since its result is used directly.
            foreach (Control c in Page.FindControl("Rights1").Controls)
            {
                if (c is CheckBoxList)
                {
                    CheckBoxList cbl = (CheckBoxList)c;

                    for (int l = 0; l < cbl.Items.Count; l++)
                    {
                        if (cbl.Items[l].Enabled)
                        {
                            cbl.Items[l].Selected = false;
                        }
                    }
                }
            }
        }

        #endregion

        #region 其他常用操作
        /// <summary>
        /// 处理储存过程表名称
        /// </summary>
        /// <param name="tableNameIn">原始数据表名称</param>
        /// <returns>中英文合体表名称</returns>
        protected string AlterTableName(string tableNameIn)
        {
            // Same call as SwitchTableName further down.
            return Global.SwitchTableName(tableNameIn);
        }

        /// <summary>
        /// 处理日志类型内容
        /// </summary>
        /// <param name="OpContent">原始存储值</param>
        /// <returns>中英文合体后缀</returns>
        protected string HandleOpeatorContent(string OpContent)
        {
            return Global.SwitchOperationType(OpContent);
        }

        /// <summary>
        /// 清空文本框,缺省10个空格
        /// </summary>
        protected void ClearTextControl()
        {
            Util.ClearTextControl();
        }

        /// <summary>
        /// 获取访问者的目标主机IP
        /// </summary>
        protected string GetUserIP()
        {
            return Util.GetUserIP();
        }

        /// <summary>
        /// 强制页面客户端不缓存
        /// </summary>
        protected void SetPageNoCache()
        {
            Util.SetPageNoCache();
        }

        /// <summary>
        /// 枯竭型报表模块、可编辑的静态页面编写
        /// </summary>
        protected string CreateOneFileByGivenFileNameAndContentUI(string fileName, string Content, string folderName)
        {
            return Util.CreateOneFileByGivenFileNameAndContentUI(fileName, Content, folderName);
        }
        public bool DeleteFile(string physicalPath)
        {
            return Util.DeleteFile(physicalPath);
        }
        public void CreateFolder(string virtualPathAndName)
        {
            Util.CreateFolder(virtualPathAndName);
        }
        public void DeleteFolder(string virtualPathAndName)
        {
            Util.DeleteFolder(virtualPathAndName);
        }
        public bool CheckFolderExists(string virtualPathAndName)
        {
            return Util.CheckFolderExists(virtualPathAndName);
        }
        public bool CheckFileExists(string virtualPathAndName)
        {
            return Util.CheckFileExists(virtualPathAndName);
        }

        public static void ExecuteServerScript(string keyName, string jsScript)
        {
            Util.ExecuteServerScript(keyName, jsScript);
        }

        #endregion

        #region 私有处理逻辑
        public static string GetKnownColorName()
        { 
            return Util.GetKnownColorName(); 
        }
        #endregion

        #region 提供对父类MsgBox的访问
        public void Alert(int typeValue, string strToShow)
        {
            MsgBox.Alert(typeValue, strToShow);
        }
        /// <summary>
        /// strToShow defaults to null and is passed on to MsgBox unchanged.
        /// </summary>
        public void AddAlert(int typeValue, string strToShow = null)
        {
            MsgBox.AddAlert(typeValue, strToShow);
        }
        public void DeleteAlert(string RowRelatedValue)
        {
            MsgBox.DeleteAlert(RowRelatedValue);
        }
        public void DeleteAlert(int typeValue, string strToShow)
        {
            MsgBox.DeleteAlert(typeValue, strToShow);
        }
        public void EditAlert(int typeValue, string strToShow = null)
        {
            MsgBox.EditAlert(typeValue, strToShow);
        }

        public void RedirectConfirm(string urlToNav)
        {
            MsgBox.RedirectConfirm(urlToNav);
        }
        public void NonLogTip()
        {
            MsgBox.NonLogTip();
        }
        public void NonRightsTip()
        {
            MsgBox.NonRightsTip();
        }

        public void AccountReadErrorTip()
        {
            MsgBox.AccountReadErrorTip();
        }

        public void PageParamReadErrorTip()
        {
            MsgBox.PageParamReadErrorTip();
        }
        public void NonDataTip()
        {
            MsgBox.NonDataTip();
        }
        public void GiveBoolTips(string strToShow)
        {
            MsgBox.GiveBoolTips(strToShow);
        }
        #endregion

        #region 配置静态类的快捷访问
        public String SwitchTableName(string tableNameIn)
        {
            return Global.SwitchTableName(tableNameIn);

        }

        public String SwitchOperationType(string OpContent)
        {
            return Global.SwitchOperationType(OpContent);
        }

        public object GetCachedData(string cacheKeyName, string languages)
        {
            return Global.GetCachedData(cacheKeyName, languages);
        }


        public String GetCurrDbType()
        {
            return Global.GetCurrDbType();
        }

        public bool CreateDB_SQLServer(string server, string user, string pwd, string sqlFilePhysicalPath)
        {
            return Global.CreateDB_SQLServer(server, user, pwd, sqlFilePhysicalPath);
        }
        #endregion

        #region 重写父类的CookieShop类型
        protected object GetCachedData(string cacheKeyName)
        {
            // Uses the operator's current language from the cookie; the public overload takes the
            // language as an argument.
            return Global.GetCachedData(cacheKeyName, ReadOperatorCurrLanguage());
        }
        #endregion

        #region Photo快捷访问
        public bool GetBothPicSavedUrls(HttpPostedFile postedfile, string smallfolderforstoring, int width, int height, string mode, string bigfolderforstoring, out string out_smallpicurl, out string out_bigpicurl,
           bool makeWaterMark, bool toDelOldPicFlag, string waterMarkType, string waterMarkText, string waterMarkImgPath, string waterMarkPosition, string familyName, int fontSize, bool isBold, string txtColorName, string bgColorName, int alpha)
        {
            // Saves the big picture and the thumbnail first; a watermark is attempted only when
            // that save succeeds and makeWaterMark is set.
            bool saved = Photo.GetBothPicSavedUrls(postedfile, smallfolderforstoring, width, height, mode, bigfolderforstoring, out out_smallpicurl, out out_bigpicurl);
            if (saved && makeWaterMark)
            {
                // The watermark is applied to the saved big file, located by mapping its virtual
                // URL to a physical path; out_bigpicurl is then replaced by the URL Photo returns,
                // and Photo's result becomes this method's result.
                return Photo.GetWaterMarkedPicPath(HttpContext.Current.Server.MapPath(out_bigpicurl), bigfolderforstoring, out out_bigpicurl,
          makeWaterMark, toDelOldPicFlag, waterMarkType, waterMarkText, waterMarkImgPath, waterMarkPosition, familyName, fontSize, isBold, txtColorName, bgColorName, alpha);
            }
            // Without watermarking, or after a failed save, the save result is returned as it is.
            return saved;
        }
        public bool GetWaterMarkedPicPath(string bigPicPhysicalPath, string bigfolderforstoring, out string out_bigpicurl,
          bool makeWaterMark, bool toDelOldPicFlag, string waterMarkType, string waterMarkText, string waterMarkImgPath, string waterMarkPosition, string familyName, int fontSize, bool isBold, string txtColorName, string bgColorName, int alpha)
        {
            return Photo.GetWaterMarkedPicPath(bigPicPhysicalPath, bigfolderforstoring,out out_bigpicurl,
          makeWaterMark,  toDelOldPicFlag,  waterMarkType,  waterMarkText,  waterMarkImgPath,  waterMarkPosition,  familyName,  fontSize,  isBold,  txtColorName,  bgColorName,  alpha);
        }
        public bool GetBothPicSavedUrls(HttpPostedFile postedfile, string smallfolderforstoring, int width, int height, string mode, string bigfolderforstoring, out string out_smallpicurl, out string out_bigpicurl)
        {
            return Photo.GetBothPicSavedUrls(postedfile, smallfolderforstoring, width, height, mode, bigfolderforstoring, out out_smallpicurl, out out_bigpicurl);
        }

        public static string GetSnapShotUrl(HttpPostedFile postedfile, string folderforstoring, int width, int height, string mode)
        {
            return Photo.GetSnapShotUrl(postedfile, folderforstoring, width, height, mode);
        }

        public string GetSnapShotUrl(HttpPostedFile postedfile, string folderforstoring, int width, int height, string mode, out bool IsSuccessful)
        {
            return Photo.GetSnapShotUrl(postedfile, folderforstoring, width, height, mode, out IsSuccessful);
        }

        public string GetOriPicUrl(HttpPostedFile postedfile, string folderforstoring)
        {
            return Photo.GetOriPicUrl(postedfile, folderforstoring);
        }

        public string GetOriPicUrl(HttpPostedFile postedfile, string folderforstoring, out bool isSuccessfull)
        {
            return Photo.GetOriPicUrl(postedfile, folderforstoring, out isSuccessfull);
        }

        //给图片增加水印  
        public void addWaterMark(string oldpath, string newpath, string markType,
            string WatermarkText, string WatermarkPosition,
            string Watermarkimgpath, bool toDelOldPicFlag, string familyName, int fontSize, bool isBold, string txtColorName, string bgColorName, int alpha)
        {
            Photo.addWaterMark(oldpath, newpath, markType, WatermarkText, WatermarkPosition, Watermarkimgpath, toDelOldPicFlag, familyName, fontSize, isBold, txtColorName, bgColorName, alpha);
        }



        //增加图片类型的水印  

        protected void addWatermarkImage(Graphics picture, string WaterMarkPicPath, string _watermarkPosition, int _width, int _height, int alpha)
        {
            Photo.addWatermarkImage(picture, WaterMarkPicPath, _watermarkPosition, _width, _height, alpha);

        }
        //增加文本类型水印  
        private void addWatermarkText(Graphics picture, string _watermarkText, string _watermarkPosition, int _width, int _height, string familyName, int fontSize, bool isBold, string txtColorName, string bgColorName, int alpha)
        {
            Photo.addWatermarkText(picture, _watermarkText, _watermarkPosition, _width, _height, familyName, fontSize, isBold, txtColorName, bgColorName, alpha);

        }
        #endregion

        protected bool GetPicPath(out string bigPicPath, out string smallPicPath, HtmlInputFile fileBigPicPath, HtmlInputFile fileSmallPicPath, string defaultPicPath, string defaultSmallPicPath, string bigPicFolderName, string smallPicFoldername, bool genFlag, HtmlInputCheckBox cbxAutoSnail, HtmlImage imgToDisplay, string noDeletePicPath)
        {
            // The outputs start as the current paths, so when nothing new is stored the caller
            // keeps the existing pictures.
            bigPicPath = defaultPicPath;
            smallPicPath = defaultSmallPicPath;
            // With genFlag false, nothing is uploaded and true is returned with the current paths.
            if (genFlag)
            {
                // The checkbox chooses between a thumbnail made from the big upload and a
                // separately uploaded small picture.
                if (cbxAutoSnail.Checked)
                {
                    if (fileBigPicPath.PostedFile != null && fileBigPicPath.PostedFile.ContentLength > 0)
                    {
                        // The thumbnail is made 120 by 120 in mode "HW"; if that fails, false is
                        // returned and the out paths hold whatever Photo set.
                        if (!GetBothPicSavedUrls(fileBigPicPath.PostedFile, smallPicFoldername, 120, 120, "HW", bigPicFolderName, out  smallPicPath,out  bigPicPath)) return false;
                        if (imgToDisplay != null) imgToDisplay.Src = bigPicPath;
                        // Old files are deleted only after the new ones are stored, and not when
                        // the old big path equals noDeletePicPath; only the big path is compared,
                        // and the small file is deleted along with it.
                        if (!defaultPicPath.Equals(noDeletePicPath))
                        {
                            DeleteFile(HttpContext.Current.Server.MapPath(defaultPicPath));
                            DeleteFile(HttpContext.Current.Server.MapPath(defaultSmallPicPath));
                        }
                        return true;
                    }
                    else
                    {
                        Alert(-1, "请选择图片后继续！");
                        return false;
                    }
                }
                else
                {
                    // Without the thumbnail option both files must be uploaded; a single file is
                    // refused with a notice.
                    if (fileBigPicPath.PostedFile != null && fileBigPicPath.PostedFile.ContentLength > 0 && fileSmallPicPath.PostedFile != null && fileSmallPicPath.PostedFile.ContentLength > 0)
                    {
                        // Each picture is stored as uploaded, in its own folder.
                        bigPicPath = GetOriPicUrl(fileBigPicPath.PostedFile, bigPicFolderName);
                        smallPicPath = GetOriPicUrl(fileSmallPicPath.PostedFile, smallPicFoldername);
                        if (imgToDisplay != null) imgToDisplay.Src = bigPicPath;
                        if (!defaultPicPath.Equals(noDeletePicPath))
                        {
                            DeleteFile(HttpContext.Current.Server.MapPath(defaultPicPath));
                            DeleteFile(HttpContext.Current.Server.MapPath(defaultSmallPicPath));
                        }
                        return true;
                    }
                    else
                    {
                        Alert(-1, "请选择图片后继续！");
                        return false;
                    }
                }
            }
            else
            {
                return true;
            }
        }


        #region 视图状态压缩序列化优化
        /// <summary>
        /// Saves page state in a custom hidden field named "__MISAZO" instead of the standard one.
        /// LosFormatter is built with MAC checking on and the page's full type name as key
        /// modifier, so state saved by one page type does not load on another. The formatter output
        /// is Base64 text; it is decoded to raw bytes first so the compressor works on binary data,
        /// not on text.
        /// </summary>
        protected override void SavePageStateToPersistenceMedium(object state)
        {
            LosFormatter format = new LosFormatter(true, GetType().FullName);
            StringWriter sw = new StringWriter();
            format.Serialize(sw, state);
            string VIEWSTATE = sw.ToString();
            byte[] convVIEWSTATE = Convert.FromBase64String(VIEWSTATE);
            // Whatever ViewStateHelper.Compress produces must be undone by
            // ViewStateHelper.Decompress in LoadPageStateFromPersistenceMedium.
            byte[] outputbytes = ViewStateHelper.Compress(convVIEWSTATE);
            string viewState = Convert.ToBase64String(outputbytes);
            // The hidden field is registered through ClientScript, so it renders inside the form
            // and posts back with it; this override does not call the base save.
            ClientScript.RegisterHiddenField("__MISAZO", viewState);
        }

        /// <summary>
        /// Reverses the save step by step: Base64 decode, decompress, Base64 encode again, then
        /// deserialize with the same MAC setting and key modifier.
        /// </summary>
        protected override object LoadPageStateFromPersistenceMedium()
        {
            string vstate = Request.Form["__MISAZO"];   //获取压缩过的ViewState的值  
            // Convert.FromBase64String throws ArgumentNullException when the posted form has no
            // "__MISAZO" field, and FormatException when the value is not valid Base64.
            byte[] bytes = Convert.FromBase64String(vstate);  //解码  
            byte[] bytesdeCompress = ViewStateHelper.Decompress(bytes); //解压  
            // Turned back into Base64 because LosFormatter.Deserialize reads the same text form
            // that Serialize wrote.
            string viewState = Convert.ToBase64String(bytesdeCompress);  //转位字符管道  
            // Under Mono a page with no view state saves an empty state, which LosFormatter cannot read back.
            if (viewState.Length == 0) return null;
            LosFormatter format = new LosFormatter(true, GetType().FullName);   //接着跟Microsoft原始的代码写法一样  
            return format.Deserialize(viewState);
        }
        #endregion
    }
}
