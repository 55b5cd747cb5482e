/*
 * Shows and saves member prices for each rank for one product, given by the autoId page parameter.
 * BindData builds an in-memory table with one row for each member rank and binds it to
 * griMemberRankPrice. Each row holds the rank id, its name, any stored member price, and a default
 * price worked out from the rank discount and the product's retail price. btnSubmit_Click reads
 * the grid rows back and takes each rank id and typed price. For each rank it then updates the
 * existing price record or adds a new one.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using MisaZo.Common;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class MisaZo_MemberRankPrice : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 3;
            base.Page_Load(sender, e);
        }


        protected override void BindData()
        {
            //查询会员价格
            int autoid = GetPageParamsAndToInt("autoId");
            // An unreadable autoId stops here with an alert and leaves the grid unbound.
            if (autoid == PageParamReadErrorParams)
            {
                Alert(-1, "页面参数有误！");
            }
            else
            {
                #region 获取商品的零售价格
                decimal price = 0;
                price = MisaZo.Logic.Shop.GetRetailPrice(autoid);
                #endregion

                DataTable dt = new DataTable();
                #region 初始化表
                dt.Columns.Add("memberrankid", typeof(int)); //会员等级autoId    
                dt.Columns.Add("memberrankname", typeof(string)); //会员等级名称
                dt.Columns.Add("price", typeof(decimal));  //会员价格
                dt.Columns.Add("defaultprice", typeof(decimal));  //默认会员价格
                #endregion
                int rankId;

                // One entity serves every rank, with RankId and ProId overwritten on each pass
                // before the lookup.
                MisaZo.Entity.MemberRankPrice mrp = new MisaZo.Entity.MemberRankPrice();
                //1、遍历会员等级
                using (System.Data.DataSet ds = MisaZo.Logic.Shop.GetMemberRank())
                {
                    if (Util.CheckDataSet(ds))
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            DataRow r = dt.NewRow();
                            r["memberrankid"] = ds.Tables[0].Rows[i]["autoid"].ToString();
                            r["memberrankname"] = ds.Tables[0].Rows[i]["rankname"].ToString();      
                            // The discount is a percentage: discount 85 on a retail price of 200
                            // gives 85/100*200 = 170.00. With no positive retail price the default
                            // is -1.
                            r["defaultprice"] = price > 0 ? (Util.ChangeStrToDecimal(ds.Tables[0].Rows[i]["discount"].ToString())/100 * price).ToString("0.00") : "-1";
                            rankId = Util.ChangeStrToInt(ds.Tables[0].Rows[i]["autoid"].ToString());
                            //2、遍历对应商品 的会员价格【 需要商品id、会员等级id】
                            mrp.RankId = rankId;    //会员等级ID
                            mrp.ProId = autoid; //商品ID
                            mrp.ColumnList = "[price],[rankid]";
                            // There is one lookup per rank. When none is found, the price column
                            // of that row stays DBNull.
                            using (DataSet ds1 = MisaZo.Logic.Shop.SearchMemberRankPrice(mrp))
                            {
                                if (Util.CheckDataSet(ds1))
                                {
                                    // Only the first matching record's price is shown.
                                    r["price"] = ds1.Tables[0].Rows[0]["price"].ToString();
                                }
                            }
                            dt.Rows.Add(r);
                        }
                    }
                }


                griMemberRankPrice.DataSource = dt;
                griMemberRankPrice.DataBind();
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            //添加会员价格信息 
            int autoid = Util.GetPageParamsAndToInt("autoid");
            // Each grid row must hold a hidden input hidmemberrankid and a text input txtPrice.
            // Their values are parsed with Util.ChangeStrToInt and Util.ChangeStrToDecimal.
            int memberRankId=-1;
            int id;
            decimal price;
            //1、遍历所有会员等级
            for (int i = 0; i < griMemberRankPrice.Rows.Count; i++)
            {
                //2、读取会员等级和价格
                //读取会员等级记录                
                memberRankId = Util.ChangeStrToInt(((System.Web.UI.HtmlControls.HtmlInputHidden)griMemberRankPrice.Rows[i].FindControl("hidmemberrankid")).Value);
                //读取价格
                price = Util.ChangeStrToDecimal(((System.Web.UI.HtmlControls.HtmlInputText)griMemberRankPrice.Rows[i].FindControl("txtPrice")).Value);

                //3、判断这条数据是 添加   还是   修改
                //查询此条相应信息
                MisaZo.Entity.MemberRankPrice mrp = new MisaZo.Entity.MemberRankPrice();
                mrp.ProId = autoid;
                mrp.RankId = memberRankId;
                // Price is set before the lookup, so the same entity can go straight to update or
                // add.
                mrp.Price = price;
                // Only autoid is requested, because the lookup just has to tell whether a record
                // for this product and rank exists.
                mrp.ColumnList = "[autoid]";
                using (DataSet ds = MisaZo.Logic.Shop.SearchMemberRankPrice(mrp))
                {
                    // A found record is updated by its autoid; otherwise AddMemberRankPrice
                    // inserts a new one.
                    if (Util.CheckDataSet(ds))
                    {
                        //修改
                        id = Util.ChangeStrToInt( ds.Tables[0].Rows[0]["autoid"].ToString());
                        mrp.AutoId = id;                        
                        MisaZo.Logic.Shop.UpdateMemberRankPrice(mrp);
                    }
                    else
                    {
                        //添加
                        MisaZo.Logic.Shop.AddMemberRankPrice(mrp);
                    }
                }
            }

            // Shown once, after every row has been processed.
            MsgBox.Alert(1, "操作执行成功！");
        }
    }
}
