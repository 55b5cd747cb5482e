/*
 * Admin page that credits or debits a member's account by adding a pay record. BindData fills the
 * payment list by merging payment-mode names and third-party pay-mode names into one table, and
 * also fills the currency list. The search button only reports whether the typed member id exists.
 * The submit button repeats that check and, if it passes, saves a PayRecord through
 * Shop.AddPayRecord. The record carries a signed amount, the member's language and the chosen
 * names.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.UI;

namespace MisaZo.Web.Admin
{
    public partial class MisaZo_Recharge : BackPageParent
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            IsNeedCheckRights = true;
            BrowerRightsIntValue = 155;
            base.Page_Load(sender, e);
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // Submit stops when the member is missing or the box is empty; the tip label set by
            // the check already explains why.
            if (!CheckMemberExists())
                return;

            // Both lists are read by display text, so the record stores the payment name and the
            // currency name, not the currency AutoId bound as the value.
            string payMode = ddlPayType.SelectedItem.Text.Trim();
            string currency = ddlCurrencyName.SelectedItem.Text.Trim();
            string memberId = txtMemberId.Text.Trim();
            // The first radio option keeps the amount positive, and any other option negates it.
            // For example, typing 50 with the second option selected stores -50.
            decimal depositNum = rblType.SelectedIndex == 0 ?
                ChangeStrToDecimal(txtHandleNum.Text.Trim()) : -ChangeStrToDecimal(txtHandleNum.Text.Trim());
            // ValueInRMB is always saved as 0 here.
            decimal valRmb = 0;
            // A blank remark is replaced by a fixed default text.
            string remar = txtRemarks.Text.Trim().Length == 0 ? "money deduction " : txtRemarks.Text.Trim();

            PayRecord recode = new PayRecord();
            recode.BackRemarks = remar;
            recode.CurrencyName = currency;
            recode.DepositNum = depositNum;
            recode.PayModeName = payMode;
            recode.ValueInRMB = valRmb;
            recode.MemberId = memberId;

            Member m = new Member();
            m.MemberId = memberId;

            // The record takes the member's own language, not the operator's.
            recode.Languages = Shop.GetMemberLanguage(m);

            if (Shop.AddPayRecord(recode) > 0)
            {
                AddAlert(2, "添加成功！");
            }
            else
            {
                AddAlert(-1, "添加失败！");
            }
        }

        protected override void BindData()
        {
            if (!IsOperatorLogged()) return;

            // A single-column table lets both payment sources feed one dropdown: payment-mode
            // names come first, then third-party names.
            DataTable dt = new DataTable();
            dt.Columns.Add("payname", typeof(string));
            DataSet ds = null;

            PaymentMode pay = new PaymentMode();
            pay.ColumnList = "[PaymentModeName]";
            pay.PageIndex = 0;
            ds = Shop.GetPaymentMode(pay);
            // Each dataset is disposed once its names are copied. A null result, no tables or no
            // rows adds nothing from that source, and using on a null reference is legal.
            using (ds)
            {
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                            {
                                DataRow row = dt.NewRow();
                                row["payname"] = ds.Tables[0].Rows[i]["PaymentModeName"].ToString();
                                dt.Rows.Add(row);
                            }
                        }
                    }
                }
            }

            ThirdPartPayMode thir = new ThirdPartPayMode();
            thir.ColumnList = "[PayModeName]";
            thir.PageIndex = 0;
            ds = Shop.GetThirdPartPayMode(thir);
            using (ds)
            {
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                            {
                                DataRow row = dt.NewRow();
                                row["payname"] = ds.Tables[0].Rows[i]["PayModeName"].ToString();
                                dt.Rows.Add(row);
                            }
                        }
                    }
                }
            }

            ddlPayType.DataSource = dt;
            ddlPayType.DataTextField = "payname";
            // Text and value are both the name, so submit gets the name whichever one it reads.
            ddlPayType.DataValueField = "payname";
            ddlPayType.DataBind();

            Currency currency = new Currency();
            currency.ColumnList = "*";
            currency.PageIndex = 0;
            using (ds = Shop.GetCurrency(currency))
            {
                ddlCurrencyName.DataSource = ds;
                ddlCurrencyName.DataTextField = "CurrencyName";
                ddlCurrencyName.DataValueField = "AutoId";
                ddlCurrencyName.DataBind();
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            CheckMemberExists();
        }

        private bool CheckMemberExists()
        {
            string MemberId = txtMemberId.Text.Trim();

            if (MemberId.Length != 0)
            {
                Member m = new Member();
                m.MemberId = MemberId;

                int r = Shop.CheckMember(m, false);
                // The id is HTML-encoded before it goes into the label's markup, because a Label
                // writes its Text as raw HTML.
                string displayId = Server.HtmlEncode(MemberId);

                if (r > 0)
                {
                    lblExistsTips.Text = "<span style='color:green;font-weight:bold;'>账号<span style='color:black;'>[" + displayId + "]</span>存在！</span>";
                    return true;
                }

                lblExistsTips.Text = "<span style='color:#ff0000;font-weight:bold;'>账号<span style='color:black;'>[" + displayId + "]</span>不存在！</span>";
                return false;
            }

            // An empty box returns false with a prompt, without calling Shop.CheckMember.
            lblExistsTips.Text = "<span style='color:#ff0000;font-weight:bold;'>请输入您要查询的账号！</span>";
            return false;
        }
    }
}
