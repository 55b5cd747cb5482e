/*
 * Lists the HTML files of the template currently in use, ten per page, for an admin holding browse
 * right 205. BindData asks Logic.Shop for the active template and walks its folder recursively
 * with GetFileList, which appends one row per .html file to a DataTable kept in ViewState. It then
 * pages that table with a PagedDataSource and builds first, previous, next and last links that
 * carry pageIndex in the query string. RecordCount hands the base class the count set by the last
 * BindData.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Serialization;

using MisaZo.Entity;
using MisaZo.Web.UI;
using MisaZo.Logic;
using MisaZo.Common;

namespace MisaZo.Web.Admin
{
    public class MisaZo_FileTemplate : BackPageParent
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectAll;
        protected System.Web.UI.WebControls.RadioButton rbCurrentTempName;
        protected System.Web.UI.WebControls.GridView griCssFileList;
        protected System.Web.UI.WebControls.HyperLink btnFirst;
        protected System.Web.UI.WebControls.HyperLink btnPrior;
        protected System.Web.UI.WebControls.HyperLink btnNext;
        protected System.Web.UI.WebControls.HyperLink btnLast;
        protected System.Web.UI.WebControls.Label LblCurrent;

        /// <summary>
        /// Holds the count taken in the most recent BindData; it stays 0 until BindData runs.
        /// </summary>
        protected int _RecordCount = 0;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The rights flags are assigned before base.Page_Load runs, so the inherited load code
            // reads these values rather than the defaults.
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 205;
            //继承体层初始化数据
            base.Page_Load(sender, e);
        }

        protected override int RecordCount()
        {
            return _RecordCount;
        }

        /// <summary>
        /// 分页重写
        /// </summary>
        protected override void BindData()
        {
            Templates templates = Logic.Shop.GetCurrentInUseTemplate();

            if (templates != null)
            {
                // The template's relative path, with forward slashes turned into backslashes, is
                // appended to the application's physical root to get the folder on disk; for
                // example, a Path of "Templates/Default/" becomes the root followed by
                // "Templates\Default\".
                string filePath = Request.PhysicalApplicationPath + templates.Path.Replace("/", "\\");

                rbCurrentTempName.Text = templates.TempName;

                DataTable dt = new DataTable();
                dt.Columns.Add("FileName",typeof(string));
                dt.Columns.Add("AddingTime",typeof(DateTime));
                dt.Columns.Add("FilePath",typeof(string));
                dt.Columns.Add("AlteringTime",typeof(DateTime));
                dt.Columns.Add("FileLength",typeof(string));

                // The empty table is put in ViewState before the scan because GetFileList reads
                // and writes it there. The StateBag holds this same object, so rows added during
                // the scan show up in dt.
                ViewState["FileList"] = dt;

                GetFileList(new DirectoryInfo(filePath));

                PagedDataSource objPd1 = new PagedDataSource();

                DataSet ds = new DataSet();
                ds.Tables.Add(dt);

                if (ds == null)
                {
                    return;
                }
                if (ds.Tables.Count <= 0)
                {
                    return;
                }

                objPd1.DataSource = ds.Tables[0].DefaultView;
                objPd1.AllowPaging = true;
                // With 10 rows per page, 23 files give a PageCount of 3.
                objPd1.PageSize = 10;                           //每页显示10条记录

                _RecordCount = objPd1.Count;

                int CurrentPage;
                if (Request.QueryString["pageIndex"] != null)
                {
                    // pageIndex in the query string is one-based; Convert.ToInt32 throws a
                    // FormatException for non-numeric text.
                    CurrentPage = Convert.ToInt32(Request.QueryString["pageIndex"]);
                }
                else
                {
                    CurrentPage = 1;
                }

                // PagedDataSource indexes pages from zero, so page 1 maps to index 0.
                objPd1.CurrentPageIndex = CurrentPage - 1;
                // Shows, for example, "2/3" on the second of three pages.
                LblCurrent.Text = CurrentPage.ToString() + "/" + objPd1.PageCount.ToString();

                // The page count is stored only the first time, so later postbacks keep that first
                // value even if the number of files changes.
                if (ViewState["pagenum"] == null)
                {
                    ViewState["pagenum"] = objPd1.PageCount;
                }
                // The previous and next links get a URL only when such a page exists; on the first
                // page, btnPrior keeps whatever NavigateUrl it already had.
                if (!objPd1.IsFirstPage) btnPrior.NavigateUrl = Request.CurrentExecutionFilePath + "?pageIndex=" + Convert.ToString(CurrentPage - 1);
                if (!objPd1.IsLastPage) btnNext.NavigateUrl = Request.CurrentExecutionFilePath + "?pageIndex=" + Convert.ToString(CurrentPage + 1);
                btnFirst.NavigateUrl = Request.CurrentExecutionFilePath + "?pageIndex=" + 1;
                btnLast.NavigateUrl = Request.CurrentExecutionFilePath + "?pageIndex=" + objPd1.PageCount;

                griCssFileList.DataSource = objPd1;
                griCssFileList.DataBind();
            }
            else
            {
                // When no template is in use, the grid is not bound and the inherited Alert shows
                // a message asking the user to retry.
                Alert(-1, "获取当前模板数据出错，请重试!");
            }
        }

        /// <summary>
        /// Depth-first scan: the files of di are added first, then each subdirectory is visited the
        /// same way, so rows come out folder by folder.
        /// </summary>
        private void GetFileList(DirectoryInfo di)
        {
            FileInfo[] fi = di.GetFiles();
            foreach (FileInfo tempfi in fi)
            {
                // The extension is lowercased and its dot removed, so ".HTML" and ".html" both
                // match, while ".htm" does not.
                string fileExt = tempfi.Extension.ToLower().Replace(".", "");
                if (fileExt.Equals("html"))
                {
                    DataTable dt = (DataTable)ViewState["FileList"];
                    DataRow drNew = dt.NewRow();
                    drNew["FileName"] = tempfi.Name;
                    drNew["AddingTime"] = tempfi.CreationTime;
                    drNew["AlteringTime"] = tempfi.LastWriteTime;
                    drNew["FilePath"] = tempfi.FullName;

                    long flen = tempfi.Length;
                    // Files over 1024 bytes show whole kilobytes rounded down by integer division,
                    // so 5000 bytes gives "4K"; 1024 bytes or less show bytes, such as "1024B".
                    if (flen > 1024)
                    {
                        drNew["FileLength"] = (flen / 1024).ToString() + "K";
                    }
                    else
                    {
                        drNew["FileLength"] = tempfi.Length.ToString() + "B";
                    }
                    dt.Rows.Add(drNew);

                    ViewState["FileList"] = dt;
                }
            }

            DirectoryInfo[] df = di.GetDirectories();
            foreach (DirectoryInfo tempdi in df)
            {
                GetFileList(tempdi);
            }
        }

        private string ReadFileInfo(string filePath)
        {
            StreamReader sr = null;

            string fileContent = string.Empty;

            try
            {
                sr = new StreamReader(filePath, System.Text.Encoding.GetEncoding("utf-8"));
                fileContent = sr.ReadToEnd();
                sr.Close();
            }
            catch (Exception ex)
            {
                HttpContext.Current.Response.Write(ex.Message);
                HttpContext.Current.Response.End();
                sr.Close();
            }

            return fileContent;
        }
    }
}
