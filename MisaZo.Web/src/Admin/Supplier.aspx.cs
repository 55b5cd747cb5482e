/*
 * Lists suppliers in a paged GridView with an optional filter by supplier name and contact, and
 * deletes them singly or in batches. DefaultDataSet and SearchDataSet fetch one page of the same
 * six columns, unfiltered through GetSupplier or filtered through SearchSupplier. PageDataSet
 * fetches the matching count(*) and uses the presence of ViewState["search"] to pick which of the
 * two it counts. BindData binds base.GetDataSet to griSupplier, and both delete paths go through
 * DelSupplier.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Web.UI;
using MisaZo.Entity;

namespace MisaZo.Web.Admin
{
    public class _Supplier : BackPageParent
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected HtmlInputText txtSupplierName;
        protected HtmlInputText txtContact;
        protected Button Button1;
        protected LinkButton lbDelAll;
        protected HtmlInputHidden hidSelectAll;
        protected GridView griSupplier;
        protected LinkButton lbtnFirst;
        protected LinkButton lbtnPrev;
        protected LinkButton lbtnNext;
        protected LinkButton lbtnLast;
        protected TextBox txtGoPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            base.IsNeedCheckRights = true;
            base.BrowerRightsIntValue = 123;
            base.Page_Load(sender, e);
        }

        protected override DataSet DefaultDataSet()
        {
            Supplier ObjInstance = new Supplier();
            ObjInstance.PageIndex = base.PageIndex();
            ObjInstance.PageSize = base.PageSize();
            ObjInstance.ColumnList = "[AutoId],[SupplierName],[Address],[AddingTime],[AlteringTime],[Contact]";
            return MisaZo.Logic.Shop.GetSupplier(ObjInstance);
        }

        protected override DataSet SearchDataSet()
        {
            Supplier ObjInstance = new Supplier();
            // The filter values are passed as typed, without trimming.
            ObjInstance.SupplierName = this.txtSupplierName.Value;
            ObjInstance.Contact = this.txtContact.Value;
            ObjInstance.PageIndex = base.PageIndex();
            ObjInstance.PageSize = base.PageSize();
            ObjInstance.ColumnList = "[AutoId],[SupplierName],[Address],[AddingTime],[AlteringTime],[Contact]";
            return MisaZo.Logic.Shop.SearchSupplier(ObjInstance);
        }

        protected override DataSet PageDataSet()
        {
            Supplier ObjInstance = new Supplier();
            // With a search marker in ViewState, the count uses the same name and contact filters
            // as SearchDataSet, so it covers the same rows as the filtered page; otherwise all
            // suppliers are counted.
            if (this.ViewState["search"] != null)
            {
                ObjInstance.SupplierName = this.txtSupplierName.Value;
                ObjInstance.Contact = this.txtContact.Value;
                ObjInstance.ColumnList = "count(*)";
                return MisaZo.Logic.Shop.SearchSupplier(ObjInstance);
            }
            ObjInstance.ColumnList = "count(*)";
            return MisaZo.Logic.Shop.GetSupplier(ObjInstance);
        }

        protected override void BindData()
        {
            this.griSupplier.DataSource = base.GetDataSet();
            this.griSupplier.DataBind();
        }

        protected override int DeleteRecord(string paramStr)
        {
            // DelSupplier takes a Supplier entity, so the string key is converted with
            // ChangeStrToInt and set as AutoId.
            Supplier supplier = new Supplier();
            supplier.AutoId = MisaZo.Common.Util.ChangeStrToInt(paramStr);
            return MisaZo.Logic.Shop.DelSupplier(supplier);
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // The raw hidSelectAll value and 126 are passed to the base batch delete.
            base.DeleteInBatch(126, this.hidSelectAll.Value.ToString());
        }

        protected override void CheckToShowOrHide()
        {
        }
    }
}
