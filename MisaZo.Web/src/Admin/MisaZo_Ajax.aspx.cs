/*
 * Answers AJAX requests from the admin product and category screens, choosing one handler by the
 * "mode" page parameter. Each handler queries MisaZo.Logic.Shop, mostly as DataSets tested with
 * CheckDataSet. It writes either a short status string or an HTML fragment (table rows, option
 * elements or a list) straight to the response. The attribute forms built by AddPageCatAttribute
 * and EditPageProCateAttr name their inputs "rb"+id and "chk"+id, and SaveProAttribute parses
 * those names back when the form is posted. DelSideViewByAutoId reuses GetProductSideView to send
 * back the refreshed image list.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using MisaZo.Config;
using System.Web.UI.WebControls;
using System.Data;
using MisaZo.Logic;
using System.Text;
using MisaZo.Entity;
using System.DirectoryServices;
using System.Configuration;

namespace MisaZo.Web.Admin
{
    public partial class MisaZo_Ajax : MisaZo.Web.UI.BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // An empty or absent mode produces an empty response, as does a mode that matches no
            // case below.
            if (!string.IsNullOrEmpty(GetPageParam("mode")))
            {
                string mode = GetPageParam("mode");

                // Matching is exact and case-sensitive, so "batchPublishedProduct" must keep its
                // capitals while every other mode is lower case.
                switch (GetPageParam("mode"))
                {
                    case "checkprocode":
                        CheckProCode();
                        break;
                    case "checkmemberexists":
                        CheckMemberExists();
                        break;
                    case "addpagecateattr":
                        AddPageCatAttribute();
                        break;
                    case "editpagecateattr":
                        EditPageProCateAttr();
                        break;
                    case "saveproattribute":
                        SaveProAttribute();
                        break;
                    case "showsideview":
                        GetProductSideView();
                        break;
                    case "delsideview":
                        DelSideViewByAutoId();
                        break;
                    case "getcategoryfortable":
                        GetCategoryAppendToTable();
                        break;
                    case "getrelatingproduct":
                        GetRelatingProduct();
                        break;
                    // This label has to be sent exactly as written, final character included, or
                    // the request falls through with no output.
                    case "getcategoryappendtoξ":
                        GetCategoryAppendSelect();
                        break;
                    case "batchPublishedProduct":
                        BatchPublishedProduct();
                        break;
                }

            }
        }

        /// <summary>
        /// Publishes or shelves a batch of products given as a comma-separated id list, with
        /// isPublished choosing which. It writes "ok" on success and "error" when the list fails
        /// validation.
        /// </summary>
        protected void BatchPublishedProduct()
        {
            string AutoIdArray = GetPageParam("AutoIdArray");
            // The pattern allows only digits and commas, such as "3,15,27"; an empty string also
            // matches and so reaches the Shop call.
            RegexStringValidator validator = new RegexStringValidator("^[\\d,]*$");
            try
            {
                // Validate throws ArgumentException on a mismatch, which skips the Shop call and
                // leads to the "error" reply.
                validator.Validate(AutoIdArray);
                // When the Shop call reports zero or less, nothing is written, so the client gets
                // neither "ok" nor "error".
                if (MisaZo.Logic.Shop.BatchPublishedOrShelveProducts(AutoIdArray, base.ChangeStrToBool(GetPageParam("isPublished"))) > 0)
                {
                    Response.Write("ok");
                }
            }
            catch (ArgumentException e)
            {
                Response.Write("error");
            }

        }
        /// <summary>
        /// Builds the attribute rows for a category in the same layout as AddPageCatAttribute, but
        /// ticks the values already stored in the settings whose ids arrive in attridarray. Each
        /// row carries the attribute's IsRequired value in a validator attribute.
        /// </summary>
        protected void EditPageProCateAttr()
        {
            StringBuilder sb = new StringBuilder();
            ProAttribute proAttribute = new ProAttribute();

            // Only these five columns are fetched, and the row building below reads exactly these.
            proAttribute.ColumnList = "[AutoId],[AttrName],[AttrType],[IsRequired],[OptionalValue]";
            proAttribute.PageIndex = 0;
            proAttribute.CatId = GetPageParamsAndToInt("catId");

            DataSet ds = MisaZo.Logic.Shop.SearchProAttribute(proAttribute);

            if (base.CheckDataSet(ds))
            {
                DataSet ds2 = MisaZo.Logic.Shop.GetSettingsProAttribute(GetPageParam("attridarray"));

                // With no saved settings the loop never runs and an empty string is still written,
                // so the client receives no rows rather than unticked ones.
                if (base.CheckDataSet(ds2))
                {
                    DataTable dtAttr = ds2.Tables[0];

                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        string[] chkValue = row["OptionalValue"].ToString().Split(',');
                        // Only the first settings row matching the attribute id is used.
                        DataRow[] drs = dtAttr.Select(" attrId='" + row["AutoId"].ToString() + "'");
                        // Saved values are split on commas and compared exactly. For example,
                        // OptionalValue "Red,Blue,Green" with AttrSelectedValue "Blue,Green" ticks
                        // only Blue and Green. An attribute with no saved row gets an empty array,
                        // so none of its inputs is ticked.
                        string[] chkselected = drs.Length > 0 ? drs[0]["AttrSelectedValue"].ToString().Split(',') : new string[0];
                        sb.Append("<tr validator='");
                        sb.Append(row["IsRequired"].ToString());
                        sb.Append("'><td style='width:12%;text-align:right'>");
                        sb.Append(row["Attrname"].ToString());
                        sb.Append("：</td><td style='width:88%'>");
                        string Checked = "";

                        // Type "1" renders one radio group named "rb"+AutoId, and type "2" renders
                        // checkboxes sharing the name "chk"+AutoId. Any other type leaves the
                        // value cell empty. SaveProAttribute relies on these name prefixes.
                        switch (row["AttrType"].ToString())
                        {
                            case "1": string name = "rb" + row["AutoId"].ToString();

                                for (int i = 0; i < chkValue.Length; i++)
                                {
                                    if (Array.IndexOf(chkselected, chkValue[i]) != -1)
                                    {
                                        // Checked is reassigned for every option, so a tick never
                                        // carries over to the next input.
                                        Checked = "checked='checked'";
                                    }
                                    else
                                    {
                                        Checked = "";
                                    }
                                    sb.Append("<input " + Checked + " name='" + name + "' value='" + chkValue[i].ToString() + "' type='radio' />");
                                    sb.Append(chkValue[i].ToString());
                                }


                                break;
                            case "2":

                                for (int i = 0; i < chkValue.Length; i++)
                                {
                                    if (Array.IndexOf(chkselected, chkValue[i]) != -1)
                                    {
                                        Checked = "checked='checked'";
                                    }
                                    else
                                    {
                                        Checked = "";
                                    }
                                    sb.Append("<input " + Checked + " value='" + chkValue[i].ToString() + "'");
                                    sb.Append(" name='chk" + row["AutoId"].ToString() + "' type='checkbox' />");
                                    sb.Append(chkValue[i].ToString());
                                }

                                break;
                        }

                        sb.Append("</td></tr>");
                    }
                }

                ds.Dispose();
                ds2.Dispose();
                this.Response.Write(sb.ToString());
            }
            else
            {
                Response.Write("");
            }
        }
        /// <summary>
        /// Renders one table row per product found for AutoIdList. The cells hold the name, a
        /// thumbnail linked to the large picture, the code, the market and retail prices, and a
        /// span whose click calls DelRelatingProduct with the product id.
        /// </summary>
        protected void GetRelatingProduct()
        {
            StringBuilder sb = new StringBuilder();

            DataSet ds = MisaZo.Logic.Shop.GetRelatingProductsInAutoId(GetPageParam("AutoIdList"));
            if (CheckDataSet(ds))
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // The row id is "rp" plus AutoId, the same id handed to DelRelatingProduct in
                    // the last cell.
                    sb.Append("<tr id='rp");
                    sb.Append(row["AutoId"].ToString());
                    sb.Append("'>");

                    sb.Append("<td style='width:20%'>");
                    sb.Append(row["ProName"].ToString());
                    sb.Append("</td>");

                    sb.Append("<td style='width:15%'>");
                    sb.Append("<a href='");
                    sb.Append(row["bigPicPath"].ToString());
                    sb.Append("' target=_blank>");
                    sb.Append("<img style='border:0px;' src='");
                    sb.Append(row["smallPicPath"].ToString());
                    sb.Append("' alt='点击查看大图' />");
                    sb.Append("</a>");
                    sb.Append("</td>");


                    sb.Append("<td style='width:8%'>");
                    sb.Append(row["procode"].ToString());
                    sb.Append("</td>");

                    sb.Append("<td style='width:8%'>");
                    sb.Append(row["MarketPrice"].ToString());
                    sb.Append("</td>");

                    sb.Append("<td style='width:8%'>");
                    sb.Append(row["retailprice"].ToString());
                    sb.Append("</td>");
                    sb.Append("<td style='width:5%'>");
                    sb.Append("<span onclick='DelRelatingProduct(");
                    sb.Append(row["AutoId"].ToString());
                    sb.Append(")'></span>");
                    sb.Append("</td>");

                    sb.Append("</tr>");
                }

            }
            else
            {
                sb.Append("");
            }
            this.Response.Write(sb.ToString());
        }
        /// <summary>
        /// Returns the child categories of parentId as table rows of a tree that grows one level
        /// per request. Each row id is the root value plus "_" and the child's AutoId, and its
        /// parentid attribute holds the root value. Row ids therefore gain one segment per level
        /// and point back to the parent row.
        /// </summary>
        protected void GetCategoryAppendToTable()
        {
            StringBuilder sb = new StringBuilder();

            DataSet ds = MisaZo.Logic.Shop.GetCategoryLowerAndCountChild(ChangeStrToInt(GetPageParam("parentId")));
            string treeId = GetPageParam("root");
            if (CheckDataSet(ds))
            {
                int i = 0;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    i++;
                    string cTreeId = treeId + "_" + row["AutoId"].ToString();
                    sb.Append("<tr id='");
                    sb.Append(HttpUtility.HtmlAttributeEncode(cTreeId));
                    sb.Append("' parentid='");
                    sb.Append(HttpUtility.HtmlAttributeEncode(treeId));
                    sb.Append("'>");
                    sb.Append("<td>");

                    sb.Append("<input type='checkbox' name='ckbAll' value='");
                    sb.Append(row["AutoId"].ToString());
                    sb.Append("' />");
                    sb.Append("</td>");
                    int iSumChild = ChangeStrToInt(row["SumChild"].ToString());

                    sb.Append("<td");
                    // The indent follows the number of id segments. "t_1_5" has 3 segments, so len
                    // is 1 and there is no indent; "t_1_5_9" has 4, so len is 2 and the indent is
                    // 20pt. Each deeper level adds another 20pt.
                    int len = cTreeId.Split('_').Length - 2;
                    int indentValue = 0;
                    if (len > 1)
                    {
                        indentValue = (len - 1) * 20;
                    }
                    sb.Append(" style='TEXT-INDENT:");
                    sb.Append(indentValue);
                    sb.Append("pt;'>");

                    // Only categories with children get the expander image; its id appends "_img_"
                    // and the 1-based row counter i to the row id.
                    if (iSumChild > 0)
                    {
                        sb.Append("<img style='vertical-align:middle;border:0px;");
                        sb.Append("' id='");
                        sb.Append(HttpUtility.HtmlAttributeEncode(cTreeId + "_img_" + i.ToString()));
                        sb.Append("' onclick=\"ShowHideChildCategoryTr(this.id)\"");
                        sb.Append("' src='images/nolines_plus.gif' />");
                    }
                    sb.Append("<a href=\"MisaZo_Category_Edit.aspx?AutoId=");
                    sb.Append(row["AutoId"].ToString());
                    sb.Append("\">");
                    sb.Append(row["CatName"].ToString());
                    sb.Append("</a></td>");

                    sb.Append("<td>");

                    sb.Append("<img src='");
                    // The Ispublished value chooses between the two icon files.
                    sb.Append((base.ChangeStrToBool(row["Ispublished"].ToString()) ? "images/dui.gif" : "images/ca.gif"));
                    sb.Append("' />");
                    sb.Append("</td>");
                    sb.Append("<td>");
                    sb.Append(row["SortingValue"].ToString());
                    sb.Append("</td>");


                    sb.Append("<td>");
                    sb.Append(base.ConvertToDateTime(row["AddingTime"].ToString()).ToString("yyyy-MM-dd"));
                    sb.Append("</td>");

                    sb.Append("<td>");
                    // An empty AlteringTime shows two non-breaking spaces instead of a date, while
                    // AddingTime above is always formatted.
                    if (row["AlteringTime"].ToString() != "")
                    {
                        sb.Append(base.ConvertToDateTime(row["AlteringTime"].ToString()).ToString("yyyy-MM-dd"));
                    }
                    else
                    {
                        sb.Append("&nbsp;&nbsp;");
                    }
                    sb.Append("</td>");


                    sb.Append("</tr>");
                }
            }
            else
            {
                sb.Append("");
            }


            this.Response.Write(sb.ToString());
        }

        /// <summary>
        /// Writes "0" when Shop reports the procode value as repeated and "1" otherwise.
        /// </summary>
        protected void CheckProCode()
        {
            if (MisaZo.Logic.Shop.CheckProCodeIsRepeat(GetPageParam("procode")))
            {
                Response.Write("0");
            }
            else
            {
                Response.Write("1");
            }
        }
        /// <summary>
        /// Same row layout and input names as EditPageProCateAttr, but nothing is pre-ticked; no
        /// matching attributes gives an empty response.
        /// </summary>
        protected void AddPageCatAttribute()
        {
            StringBuilder sb = new StringBuilder();
            ProAttribute proAttribute = new ProAttribute();

            proAttribute.ColumnList = "[AutoId],[AttrName],[AttrType],[IsRequired],[OptionalValue]";
            proAttribute.PageIndex = 0;
            proAttribute.CatId = GetPageParamsAndToInt("catId");

            DataSet ds = MisaZo.Logic.Shop.SearchProAttribute(proAttribute);

            if (base.CheckDataSet(ds))
            {


                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    string[] chkValue = row["OptionalValue"].ToString().Split(',');

                    sb.Append("<tr validator='");
                    sb.Append(row["IsRequired"].ToString());
                    sb.Append("'><td style='width:12%;text-align:right'>");
                    sb.Append(row["Attrname"].ToString());
                    sb.Append("：</td><td style='width:88%'>");
                    switch (row["AttrType"].ToString())
                    {
                        case "1": string name = "rb" + row["AutoId"].ToString();

                            for (int i = 0; i < chkValue.Length; i++)
                            {
                                sb.Append("<input name='" + name + "' value='" + chkValue[i].ToString() + "' type='radio' />");
                                sb.Append(chkValue[i].ToString());
                            }


                            break;
                        case "2":

                            for (int i = 0; i < chkValue.Length; i++)
                            {
                                sb.Append("<input");
                                sb.Append(" value='" + chkValue[i].ToString() + "'");
                                sb.Append(" name='chk" + row["AutoId"].ToString() + "' type='checkbox' />");
                                sb.Append(chkValue[i].ToString());
                            }

                            break;
                    }
                    sb.Append("</td></tr>");
                }

                this.Response.Write(sb.ToString());

            }
            else
            {
                Response.Write("");
            }
        }

        /// <summary>
        /// 保存商品属性
        /// </summary>
        protected void SaveProAttribute()
        {
            // Collects the ids returned for each new setting as a comma-separated list such as
            // "41,42", which is written back as the whole response.
            string proattrid = "";

            // Every posted field except mode is examined; a field whose key contains neither "rb"
            // nor "chk" keeps an empty value and is skipped.
            for (int i = 0; i < Request.Form.Count; i++)
            {
                if (Request.Form.Keys[i].ToString() != "mode")
                {
                    int attrid = 0;
                    string selvalue="";
                    // The attribute id is the key with "rb" or "chk" removed, so "rb12" gives 12.
                    // Request.Form[i] joins all values posted under one key with commas, so two
                    // ticked boxes named "chk7" are stored as one setting such as "Red,Blue".
                    if (Request.Form.Keys[i].ToString().Contains("rb"))
                    {
                        attrid = ChangeStrToInt(Request.Form.Keys[i].ToString().Replace("rb", ""));
                        selvalue = Request.Form[i].ToString();
                    }
                    else if (Request.Form.Keys[i].ToString().Contains("chk"))
                    {
                        attrid = ChangeStrToInt(Request.Form.Keys[i].ToString().Replace("chk", ""));
                        selvalue = Request.Form[i].ToString();
                    }

                    // Unticked checkboxes and unselected radio groups are not posted by the
                    // browser, so they produce no setting.
                    if (selvalue != "")
                    {
                        SettingsProAttribute proatt = new SettingsProAttribute();
                        proatt.AttrId = attrid;
                        proatt.AttrSelectedValue = selvalue;
                        proatt.CatId = GetPageParamsAndToInt("catid");

                        if (proattrid == "")
                        {
                            proattrid = MisaZo.Logic.Shop.AddSettingsProAttribute(proatt).ToString();
                        }
                        else
                        {
                            proattrid += "," + MisaZo.Logic.Shop.AddSettingsProAttribute(proatt);
                        }
                    }

                }

            }
            Response.Write(proattrid);
        }


        /// <summary>
        /// 获取下級分類
        /// </summary>
        protected void GetCategoryAppendSelect()
        {
            StringBuilder sb = new StringBuilder();

            DataSet ds = MisaZo.Logic.Shop.GetCategoryLowerAndCountChild(ChangeStrToInt(GetPageParam("parentId")));
            if (CheckDataSet(ds))
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    if (row["SumChild"].ToString() == "0")
                    {
                        sb.Append("<option HasChild='false' value='");
                    }
                    else
                    {
                        sb.Append("<option HasChild='true' value='");
                    }
                    sb.Append(row["AutoId"].ToString());
                    sb.Append("'>");
                    sb.Append(row["catName"].ToString());
                    sb.Append("</option>");
                }

            }
            else
            {
                sb.Append("");
            }
            this.Response.Write(sb.ToString());
        }

        /// <summary>
        /// 删除備用圖片
        /// </summary>
        protected void DelSideViewByAutoId()
        {
            SideView sv = new SideView();
            sv.AutoId = GetPageParamsAndToInt("delid");
            if (MisaZo.Logic.Shop.DelSideView(sv) > 0)
            {
                GetProductSideView();
            }
        }


        /// <summary>
        /// Lists a product's side images as a ul of thumbnails, each linked to its large picture
        /// and followed by a delete span calling delsideview with the image AutoId. With no images
        /// nothing is written, not even an empty ul.
        /// </summary>
        protected void GetProductSideView()
        {
            DataSet ds = MisaZo.Logic.Shop.GetSideView(GetPageParam("AutoId"));
            if (base.CheckDataSet(ds))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<ul>");
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    sb.Append("<li>");
                    sb.Append("<a href='");
                    sb.Append(row["LargeViewPath"].ToString());
                    sb.Append("' target='_blank' title='点击查看大图'>");
                    sb.Append("<img src='");
                    sb.Append(row["smallviewpath"].ToString());
                    sb.Append("' /></a><br>");
                    sb.Append("<span id='btnDelSideView' onclick=\"delsideview('" + row["AutoId"].ToString() + "')\"");
                    sb.Append(">删除图片</span></li>");
                }

                sb.Append("</ul>");

                this.Response.Write(sb.ToString());
            }
        }
        /// <summary>
        /// 檢查編號是否存在
        /// </summary>
        protected void CheckMemberExists()
        {
            if (Request.QueryString["txtMemberId"] != null)
            {
                Member member = new Member();
                member.MemberId = Request.QueryString["txtMemberId"].ToString();

                if (MisaZo.Logic.Shop.CheckMember(member, false) > 0)
                {
                    Response.Write("1");
                }
                else
                {
                    Response.Write("0");
                }
            }
        }

    }
}
