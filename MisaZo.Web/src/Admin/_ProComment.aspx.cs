/*
 * Admin list of product comments with filtering, paging and batch deletion. DefaultDataSet and
 * SearchDataSet each fetch one page of rows, either unfiltered or filtered by the search controls.
 * PageDataSet asks for count(*), filtered or not depending on whether ViewState["search"] is set.
 * BindData binds whatever GetDataSet returns to the grid. GetProName resolves a product name for a
 * row, and DeleteRecord removes a comment by its AutoId.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;


namespace MisaZo.Web.Admin
{
    public partial class _ProComment : MisaZo.Web.UI.BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 167;

            base.Page_Load(sender, e);
        }
        protected override DataSet DefaultDataSet()
        {
            MisaZo.Entity.ProComment entity = new MisaZo.Entity.ProComment();
            entity.PageIndex = PageIndex();
            entity.PageSize = PageSize();
            entity.ColumnList = "[AutoId],[ProId],[Title],[IsChecked],[AddingTime],[AlteringTime],[IsShielded],[IsReplied],[ReplyingTime],[ReplierName],[Ip]";
            return Logic.Shop.GetProComment(entity);
        }
        protected override DataSet SearchDataSet()
        {
            MisaZo.Entity.ProComment entity = new MisaZo.Entity.ProComment();        
            entity.Title = txtTitle.Value;
            entity.Content = txtContent.Value;
            // A dropdown value of "null" means no filter and leaves the entity's property unset;
            // any other value is parsed as a boolean.
            if (DDlIsChecked.SelectedValue.Trim() != "null")
            { entity.IsChecked = Util.ChangeStrToBool(DDlIsChecked.SelectedValue.Trim()); }
            if (DDlIsShield.SelectedValue.Trim() != "null")
            { entity.IsShielded = Util.ChangeStrToBool(DDlIsShield.SelectedValue.Trim()); }

            // The start-time box supplies the AddingTime filter through ConvertToDateTime.
            entity.AddingTime = ConvertToDateTime(txtStartTime.Value);
            if (DDlIsReplied.SelectedValue.Trim() != "null")
            { entity.IsReplied = Util.ChangeStrToBool(DDlIsReplied.SelectedValue.Trim()); }           
            entity.PageIndex = PageIndex();
            entity.PageSize = PageSize();
            entity.ColumnList = "[AutoId],[ProId],[Title],[IsChecked],[AddingTime],[AlteringTime],[IsShielded],[IsReplied],[ReplyingTime],[ReplierName],[Ip]";
            return Logic.Shop.SearchProComment(entity);
        }

        /// <summary>
        /// Looks up the product by id and returns its ProName, or an empty string when no row is
        /// found. A positive leg shorter than the name cuts it with CutString: a 20-character name
        /// with leg 8 gives CutString(s, 8). With leg 0, or a name no longer than leg, the name is
        /// returned whole.
        /// </summary>
        public string GetProName(object o,int leg)
        {
            string s = "";
            using (DataSet ds = Logic.Shop.GetProduct(Util.ChangeStrToInt(o.ToString())))
            {
                if (Util.CheckDataSet(ds))
                {
                    s = ds.Tables[0].Rows[0]["ProName"].ToString();
                }
            }
            if (leg > 0)
            {
                if (s.Length > 0)
                {
                    if (leg < s.Length)
                    {
                        return CutString(s, leg);
                    }
                }
               
            }
            return s;
          
            
        }
        protected override DataSet PageDataSet()
        {
            MisaZo.Entity.ProComment entity = new MisaZo.Entity.ProComment();

            // These filters repeat those of SearchDataSet, so the count covers the same rows as
            // the searched pages. Only the column list differs, and no page index or size is set.
            if (this.ViewState["search"] != null)
            {   //防止绑定错误      
                entity.Title = txtTitle.Value;
                entity.Content = txtContent.Value;
                if (DDlIsChecked.SelectedValue.Trim() != "null")
                { entity.IsChecked = Util.ChangeStrToBool(DDlIsChecked.SelectedValue.Trim()); }
                if (DDlIsShield.SelectedValue.Trim() != "null")
                { entity.IsShielded = Util.ChangeStrToBool(DDlIsShield.SelectedValue.Trim()); }

                entity.AddingTime = ConvertToDateTime(txtStartTime.Value);
                if (DDlIsReplied.SelectedValue.Trim() != "null")
                { entity.IsReplied = Util.ChangeStrToBool(DDlIsReplied.SelectedValue.Trim()); }
                entity.ColumnList = "count(*)";

                return Logic.Shop.SearchProComment(entity);
            }
            else
            {
                entity.ColumnList = "count(*)";
                return Logic.Shop.GetProComment(entity);
            }
        }
        protected override void BindData()
        {
            griProComment.DataSource = GetDataSet();
            griProComment.DataBind();
          
        }

        protected void lbDelAll_Click(object sender, EventArgs e)
        {
            // The hidden field holds the selected ids, which DeleteInBatch receives together with
            // the value 171.
            DeleteInBatch(171, this.hidSelectAll.Value.ToString());
        }

        protected override void CheckToShowOrHide()
        {

        }
        /// <summary>
        /// Called with one id string; it is converted through Util.ChangeStrToInt, and the return
        /// value of DelProComment is passed back.
        /// </summary>
        protected override int DeleteRecord(string paramInt)
        {
            MisaZo.Entity.ProComment entity = new MisaZo.Entity.ProComment();
            entity.AutoId = Util.ChangeStrToInt(paramInt);
            return Logic.Shop.DelProComment(entity);
        }
    }


}
