/*
 * Shows one order to an administrator and lets them update it, award its points and email it to
 * the customer. The order is picked by the AutoId page parameter and the member by the decrypted
 * memid parameter. BindData binds the line items, fills the operator list, loads the order header
 * into the form, then builds the status checklist. Values needed later (line items, member
 * language, current status id, points) are parked in ViewState between those steps and for the
 * postback handlers. On submit, the order record is rebuilt from the form, with HTML-encoded
 * labels decoded back to raw text.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MisaZo.Common;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Plugin;
using MisaZo.Config;

namespace MisaZo.Web.Admin
{
    public class _OrderDetails : MisaZo.Web.UI.BackPageParent
    {
        protected HtmlForm form1;
        protected Label lblOrderId;
        protected CheckBoxList cblStatus;
        protected CheckBox cbxIsCanceled;
        protected Label lblAddingTime;
        protected RadioButtonList rblIsPaided;
        protected Label lblAlteringTime;
        protected GridView griOrderDetails;
        protected Label lblDeliveryMode;
        protected Label lblDeliveryFee;
        protected Label lblPayMode;
        protected Label lblTotalSum;
        protected Label lblGoodsFee;
        protected Label lblIsNeedBill;
        protected Label lblIsPayByBank;
        protected Label lblPointsDonation;
        protected CheckBox chkIsDeliveried;
        protected TextBox txtExpressId;
        protected HtmlInputText txtDeliveryManId;
        protected HtmlSelect ddlMemberList;
        protected TextBox txtReceiveSum;
        protected RegularExpressionValidator rev;
        protected HtmlInputText txtDeliveryTime;
        protected TextBox txtBackRemarks;
        protected Button btnSubmit;
        protected Button btnSendMail;
        protected Button btnPointsDonation;
        protected Label lblMemberName;
        protected Label lblMemberId;
        protected Label lblConsignee;
        protected Label lblCellPhone;
        protected Label lblTelphone;
        protected Label lblFax;
        protected Label lblEmail;
        protected Label lblZipCode;
        protected Label lblDeliveryAddress;
        protected Label lblMemberRemarks;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Rights flags are assigned before base.Page_Load, so they are set when the base
            // handler runs.
            this.IsNeedCheckRights = true;
            this.BrowerRightsIntValue = 176;
            base.Page_Load(sender, e);
        }
        protected override void BindData()
        {
           int autoId= GetPageParamsAndToInt("AutoId");
           if (autoId != PageParamReadErrorParams)
           {
               OrderDetails od = new OrderDetails();
               od.OrderAutoId = autoId;

               using (DataSet ds = Shop.GetOrderDetailsByOrderAutoId(od))
               {
                   // When no details come back the send-mail button is hidden, but binding carries
                   // on.
                   if (ds == null)
                   {
                       this.btnSendMail.Visible = false;
                   }
                   // The DataSet is kept in ViewState so btnSendMail_Click can rebuild the mail
                   // body on a later postback without querying again.
                   this.ViewState["orderdetails"] = ds;
                   this.griOrderDetails.DataSource = ds;
                   this.griOrderDetails.DataBind();
                   // Order matters: the operator list must be bound before GetOrderInformation
                   // calls SetSelectedItem on it. GetOrderInformation must also set memberlanguage
                   // and OrderStatusId in ViewState before FetchOrderStatus reads them.
                   BindOperatorList();
                   GetOrderInformation();
                   // memberlanguage is present only when GetOrderInformation found an order row;
                   // otherwise an error alert is shown and the status list stays unbound.
                   if (this.ViewState["memberlanguage"]!=null)
                   {
                       FetchOrderStatus(this.ViewState["memberlanguage"].ToString());
                   }
                   else
                   {
                       base.Alert(-1, "查询用户注册语言时发生意外错误！");
                   }
               }
           }
        }
        /// <summary>
        /// Fills the header controls from the first row of the order query, and the member's full
        /// name from the member query. Either part is skipped when its DataSet is null or has no
        /// table or rows.
        /// </summary>
        private void GetOrderInformation()
        {
            int autoId = GetPageParamsAndToInt("AutoId");
            // memid from the URL drives the member-name lookup, while the member language below
            // comes from the order row's own MemberId.
            string memid = UrlParamDecrypt("memid");
            if (autoId != PageParamReadErrorParams)
            {
                OrderInfo od = new OrderInfo();
                od.AutoId = autoId;
                od.MemberId = memid;
                using (DataSet ds = Shop.GetOrderInfo(od.AutoId))
                {
                    if (ds != null)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                bool payMode = false;
                                DeliveryMode dm = new DeliveryMode();
                                Member m = new Member();
                                DataRow dr = ds.Tables[0].Rows[0];
                                lblAddingTime.Text = ConvertToDateTime(dr["AddingTime"].ToString()).ToString("yyyy-MM-dd");
                                // A blank AlteringTime shows a grey placeholder instead of an
                                // empty label.
                                lblAlteringTime.Text = dr["AlteringTime"].ToString().Trim().Length == 0 ? "<span style='color:#ccc;'>暂无</span>" : dr["AlteringTime"].ToString();
                                // Customer-entered fields are HTML-encoded for display;
                                // btnSubmit_Click decodes the same labels when saving, so the
                                // stored text round-trips unchanged.
                                lblCellPhone.Text = HttpUtility.HtmlEncode(dr["CellPhone"].ToString());
                                lblConsignee.Text = HttpUtility.HtmlEncode(dr["ConsigneeName"].ToString());
                                lblDeliveryAddress.Text = HttpUtility.HtmlEncode(dr["Address"].ToString());
                                // SetSelectedItem is given the row's DeliveryManId, and the text
                                // GetDDLCheckedText reads from the list is copied into the
                                // disabled box beside it.
                                SetSelectedItem(this.ddlMemberList, dr["DeliveryManId"].ToString());
                                this.txtDeliveryManId.Value = GetDDLCheckedText(ddlMemberList);
                                this.txtDeliveryManId.Disabled = true;
                                int tempInt = ChangeStrToInt(dr["ShipingModeId"].ToString());
                                dm.AutoId = tempInt;
                                lblDeliveryMode.Text = Shop.GetDeliveryModeNameByAutoId(dm);
                                m.MemberId = dr["MemberId"].ToString();
                                // Saved for BindData, which passes it to FetchOrderStatus after
                                // this method returns.
                                this.ViewState["memberlanguage"] = Shop.GetMemberLanguage(m);
                                txtDeliveryTime.Value = dr["DeliveryTime"].ToString();
                                lblEmail.Text = HttpUtility.HtmlEncode(dr["Email"].ToString());
                                txtExpressId.Text = dr["ExpressBillCode"].ToString();
                                lblFax.Text = HttpUtility.HtmlEncode(dr["Fax"].ToString());
                                cbxIsCanceled.Checked = ChangeStrToBool(dr["IsCanceled"].ToString());
                                chkIsDeliveried.Checked = ChangeStrToBool(dr["IsDeliveried"].ToString());
                                lblMemberId.Text = dr["MemberID"].ToString();
                                lblMemberRemarks.Text = HttpUtility.HtmlEncode(dr["MemberRemarks"].ToString());
                                lblOrderId.Text = dr["OrderId"].ToString();
                                // Kept as text for FetchOrderStatus, which converts it and marks
                                // the statuses up to this one.
                                this.ViewState["OrderStatusId"] = dr["OrderStatusId"].ToString();
                                txtReceiveSum.Text = dr["ReceiveSum"].ToString();
                                lblTelphone.Text = HttpUtility.HtmlEncode(dr["Telephone"].ToString());
                                lblTotalSum.Text = dr["TotalCost"].ToString();
                                lblZipCode.Text = HttpUtility.HtmlEncode(dr["ZipCode"].ToString());
                                txtBackRemarks.Text = dr["BackRemarks"].ToString();
                                // Index 1 is selected when PaidFlag is true and index 0 otherwise,
                                // so the list's item order must match.
                                rblIsPaided.SelectedIndex = ChangeStrToBool(dr["PaidFlag"].ToString()) ? 1 : 0;
                                lblPointsDonation.Text = dr["PointsDonation"].ToString();
                                // The raw points value is stored for btnPointsDonation_Click,
                                // which reads it from ViewState rather than from the label.
                                this.ViewState["pointsdonation"] = dr["PointsDonation"].ToString();
                                // Points can be awarded only while PointHandled is false, so the
                                // button is disabled once the order's points were handled.
                                btnPointsDonation.Enabled = !ChangeStrToBool(dr["PointHandled"].ToString());
                                // IsPayByCard sets the payment-type label (bank card versus
                                // electronic payment) and is also passed with PayModeId to look up
                                // the pay-mode name.
                                payMode =ChangeStrToBool(dr["IsPayByCard"].ToString());
                                lblIsPayByBank.Text = payMode ? "银行卡支付" : "电子支付";
                                lblPayMode.Text = Shop.GetPayModeNameByAutoIdAndPayType(ChangeStrToInt(dr["PayModeId"].ToString()), payMode);
                                lblIsNeedBill.Text = ChangeStrToBool(dr["isNeedBill"].ToString()) ? "是" : "否";
                                lblGoodsFee.Text ="￥"+dr["GoodsFee"].ToString();
                                lblDeliveryFee.Text = "￥" + dr["DeliveryFee"].ToString();
                            }
                        }
                    }
                }
                Member memInfo = new Member();
                memInfo.MemberId = memid;
                using (DataSet ds = Shop.GetMemberByMemberId(memInfo))
                {
                    if (ds != null)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                DataRow dr = ds.Tables[0].Rows[0];
                                lblMemberName.Text = dr["FullName"].ToString();
                            }
                        }
                    }
                }
            }
            
        }
        /// <summary>
        /// Binds each operator's AccountId as text and AutoId as value, so the delivery man is
        /// selected and saved by operator AutoId.
        /// </summary>
        private void BindOperatorList()
        {
            Operator op = new Operator();
            op.ColumnList = "[AccountId],[AutoId]";
            BindCtrlHTMLDDL(Shop.GetOperator(op), "AccountId", "AutoId", this.ddlMemberList);
        }

        /// <summary>
        /// Binds the order statuses sorted by SortingValue, using SortingValue as each item's
        /// value, then ticks and locks the statuses up to the order's current one.
        /// </summary>
        private void FetchOrderStatus(string languages)
        {
            OrderStatus os = new OrderStatus();
            os.ColumnList = "[SortingValue],[StatusName],[AutoId]";
            os.PageIndex = 0;
            DataSet ds = Shop.GetOrderStatus(os);
            DataView dv = ds.Tables[0].DefaultView;
            dv.Sort = "SortingValue";
            cblStatus.DataTextField = "StatusName";
            cblStatus.DataValueField = "SortingValue";
            cblStatus.DataSource = dv;
            cblStatus.DataBind();
            int tempInt = MisaZo.Web.UI.BackPageParent.ChangeStrToInt(this.ViewState["OrderStatusId"].ToString());
            // A status id of 0 or less leaves every item unticked and editable.
            if (tempInt > 0)
            {
                // The current status's AutoId is mapped to its SortingValue. E.g. if status AutoId
                // 7 has SortingValue 3, items with values 1, 2 and 3 are ticked and disabled, so
                // recorded progress cannot be unticked. The Select expects that AutoId to be in
                // the list.
                int tempNum = Util.ChangeStrToInt(ds.Tables[0].Select("AutoId=" + tempInt)[0]["SortingValue"].ToString());
                for (int i = 0; i < cblStatus.Items.Count; i++)
                {
                    if (Convert.ToInt32(cblStatus.Items[i].Value) <= tempNum)
                    {
                        cblStatus.Items[i].Selected = true;
                        cblStatus.Items[i].Enabled = false;
                    }
                }
            }
            ds.Dispose();
        }
        /// <summary>
        /// Rebuilds the whole order record from the form and saves it with Shop.EditOrderInfo. It
        /// needs a logged-in operator and a readable autoid parameter, and it stops without saving
        /// if the status checklist is not a gap-free run.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            OrderStatus os = new OrderStatus();
            if (IsOperatorLogged())
            {
                string orderStatusValue = string.Empty;
                OrderInfo orderInfo = new OrderInfo();
                orderInfo.AutoId = GetPageParamsAndToInt("autoid");
                if (orderInfo.AutoId != PageParamReadErrorParams)
                {
                    orderInfo.BackRemarks = this.txtBackRemarks.Text;
                    orderInfo.CellPhone = HttpUtility.HtmlDecode(this.lblCellPhone.Text);
                    orderInfo.ConsigneeName = HttpUtility.HtmlDecode(this.lblConsignee.Text);
                    // The selected item's value is the operator AutoId bound in BindOperatorList.
                    orderInfo.DeliveryManId = MisaZo.Web.UI.BackPageParent.ChangeStrToInt(this.ddlMemberList.Items[this.ddlMemberList.SelectedIndex].Value);
                    // An empty delivery time is saved as 1900-01-01 rather than left unset.
                    orderInfo.DeliveryTime = (this.txtDeliveryTime.Value.Trim().Length==0)?Util.ConvertToDateTime("1900-01-01"):Util.ConvertToDateTime(this.txtDeliveryTime.Value.Trim());
                    orderInfo.ExpressBillCode = this.txtExpressId.Text;
                    orderInfo.Fax = HttpUtility.HtmlDecode(this.lblFax.Text);
                    orderInfo.IsCanceled = this.cbxIsCanceled.Checked;
                    orderInfo.MemberId = this.lblMemberId.Text;
                    orderInfo.MemberRemarks = HttpUtility.HtmlDecode(this.lblMemberRemarks.Text);
                    orderInfo.OrderId = this.lblOrderId.Text;
                    orderInfo.PaidFlag = ChangeStrToBool(rblIsPaided.SelectedValue);
                    orderInfo.IsDeliveried = this.chkIsDeliveried.Checked;
                    // The saved status is the last ticked item's SortingValue mapped back to a
                    // status id; e.g. ticks on values 1, 2 and 3 store the status whose
                    // SortingValue is 3.
                    if (GetChoosedOrderStatusValue(out orderStatusValue))
                    {
                        os.SortingValue = MisaZo.Web.UI.BackPageParent.ChangeStrToInt(orderStatusValue);
                        orderInfo.OrderStatusId = Shop.GetStatusIdBySortingValue(os);
                    }
                    else
                    {
                        Alert(-1, "处理订单状态过程中发生未知错误，请联系管理员！");
                        return;
                    }
                    // An empty received sum is saved as zero.
                    orderInfo.ReceiveSum = (this.txtReceiveSum.Text.Trim().Length == 0) ? decimal.Zero : ChangeStrToDecimal(this.txtReceiveSum.Text);
                    orderInfo.Telephone = HttpUtility.HtmlDecode(this.lblTelphone.Text);
                    // The total is read back from the label GetOrderInformation filled, so it is
                    // saved exactly as displayed.
                    orderInfo.TotalCost = ChangeStrToDecimal(this.lblTotalSum.Text);
                    orderInfo.ZipCode = HttpUtility.HtmlDecode(this.lblZipCode.Text);
                    EditAlert(Shop.EditOrderInfo(orderInfo), null);
                }
                else
                {
                    PageParamReadErrorTip();
                }
            }
            else
            {
                NonLogTip();
            }
        }
        /// <summary>
        /// Walks the checklist in its sorted order and returns the value of the last ticked item,
        /// provided every ticked item after the first has its predecessor ticked. E.g. ticks on
        /// items 0, 1 and 2 return item 2's value. Ticks on 0 and 2 stop at item 2, alert that item
        /// 1's status is still unhandled, and return false. With nothing ticked it returns false
        /// with an empty value, which the caller reports as an error.
        /// </summary>
        private bool GetChoosedOrderStatusValue(out string orderStatusValue)
        {
            orderStatusValue = string.Empty;
            bool tempFlag = false;
            for (int i = 0; i < this.cblStatus.Items.Count; i++)
            {
                if (cblStatus.Items[i].Selected)
                {
                    if (i == 0)
                    {
                        orderStatusValue = this.cblStatus.Items[i].Value;
                        tempFlag = true;
                    }
                    else
                    {
                        if (i >= 1)
                        {
                            if (!this.cblStatus.Items[i - 1].Selected)
                            {
                                Alert(-1, this.cblStatus.Items[i - 1].Text + "状态还没有处理！");
                                return false;
                            }
                            else
                            {
                                orderStatusValue = this.cblStatus.Items[i].Value;
                                tempFlag = true;
                            }
                        }
                    } 
                }
            }
            return tempFlag;
        }

        /// <summary>
        /// Awards the order's points to the member through HandleMemberInfoOfRelatingOrderInfo; a
        /// positive result counts as success.
        /// </summary>
        protected void btnPointsDonation_Click(object sender, EventArgs e)
        {
            OrderInfo oi = new OrderInfo();
            oi.AutoId = GetPageParamsAndToInt("AutoId");
            oi.MemberId = UrlParamDecrypt("memid");
            oi.OrderId = this.lblOrderId.Text;
            // A missing or blank points value in ViewState is treated as 0 points.
            if (this.ViewState["pointsdonation"] != null)
            {
                if (this.ViewState["pointsdonation"].ToString().Trim().Length > 0)
                {
                    oi.PointsDonation = MisaZo.Web.UI.BackPageParent.ChangeStrToInt(this.ViewState["pointsdonation"].ToString());
                }
                else
                {
                    oi.PointsDonation = 0;
                }
            }
            else
            {
                oi.PointsDonation = 0;
            }
            // The page parameter is checked only after the object is built; with an unreadable
            // AutoId nothing reaches the logic layer.
            if(oi.AutoId!=PageParamReadErrorParams)
            {
                if(Shop.HandleMemberInfoOfRelatingOrderInfo(oi)>0)
                {
                    Alert(1, "操作成功！");
                }
                else
                {
                    Alert(-1, "操作失败！");
                }
            }
            else
            {
                Alert(-1, "页面参数错误！");
            }
        }
        /// <summary>
        /// 发送订单邮件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSendMail_Click(object sender, EventArgs e)
        {
            Member m = new Member();
            // Without the line items saved by BindData, the handler does nothing at all.
            if (this.ViewState["orderdetails"] != null)
            {
                string emailAddress = string.Empty;
                string mailFrom = string.Empty;
                string mailPwd = string.Empty;
                string smtpServer = string.Empty;
                string memberId = UrlParamDecrypt("memid");
                Member mem = new Member();
                mem.MemberId = memberId;
                // The recipient address comes from the member record for the decrypted memid, not
                // from the order's own Email field.
                DataSet ds = Shop.GetMemberByMemberId(mem);
                string mailTo = string.Empty;
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            mailTo = ds.Tables[0].Rows[0]["Email"].ToString();
                        }
                    }
                }
                // A blank address stops the send with an alert whose text calls it an invalid
                // email format.
                if (mailTo.Trim().Length > 0)
                {
                    string mailBody = CreateRegBody(memberId, this.lblOrderId.Text, GetOrderItemCount((DataSet)this.ViewState["orderdetails"]), ChangeStrToDecimal(this.lblTotalSum.Text), GetUserIP(), (DataSet)this.ViewState["orderdetails"]);
                    // SMTP settings come from the cache under the operator's current language; if
                    // that entry is missing, nothing is sent and no message is shown.
                    object objConfig = Config.Global.GetCachedData("EmailConfig", MisaZo.Common.MisaZoCookie.ReadOperatorCurrLanguage());
                    if (objConfig != null)
                    {
                        EmailConfig emailConfig = (EmailConfig)objConfig;
                        emailAddress = emailConfig.Email;
                        mailPwd = emailConfig.Pwd;
                        smtpServer = emailConfig.SmtpServer;
                        // The site link uses the Config cached under the member language cookie, a
                        // different key from the email settings above.
                        string siteDomain = ((MisaZo.Entity.Config)Config.Global.GetCachedData("Config", MisaZo.Common.MisaZoCookie.ReadMemberLanguage())).SiteDomain;
                        // Only a successful send is logged through AddSendMail, with the same body
                        // and title that went out.
                        if (SendEmail(emailAddress, mailTo, "您的订单信息,请查收", mailBody, mailPwd, smtpServer, siteDomain))
                        {
                            SendMail sm = new SendMail();
                            sm.Content = mailBody;
                            sm.Languages = ReadOperatorCurrLanguage();
                            sm.Receiver = mailTo;
                            sm.Sender = emailAddress;
                            sm.Title = "您的订单信息,请查收";
                            Shop.AddSendMail(sm);
                        }
                    }
                }
                else
                {
                    Alert(-1, "客户邮件格式不正确！");
                }
            }
        }
        /// <summary>
        /// Sums ItemNum over every line-item row; e.g. rows with 2 and 3 give 5. A null DataSet or
        /// one with no tables gives 0.
        /// </summary>
        private decimal GetOrderItemCount(DataSet dsOrderDetails)
        {
            decimal count = decimal.Zero;
            if (dsOrderDetails != null && dsOrderDetails.Tables.Count > 0)
            {
                foreach (DataRow row in dsOrderDetails.Tables[0].Rows)
                {
                    count += ChangeStrToDecimal(row["ItemNum"].ToString());
                }
            }
            return count;
        }
        /// <summary>
        /// Builds the HTML fragment for the order mail. It holds the account (Anonymous when
        /// memberId is blank), the order number, one table row per line item, the item count and
        /// total, the requesting IP and the current server time. The line-item table is written
        /// only when the DataSet has a first table with rows.
        /// </summary>
        private string CreateRegBody(string memberId, string orderId, decimal itemNum, decimal totalCost, string regIp, DataSet dsOrderDetails)
        {
            StringBuilder strBody = new StringBuilder();
            strBody.Append("<div style='margin:5px;'>");
            strBody.Append("<hr size='1' noshade='noshade' style='border:1px #cccccc dotted;'/><br/>");
            strBody.Append("账号:"); strBody.Append(memberId.Trim().Length == 0 ? "Anonymous" : memberId); strBody.Append("<br/>");
            strBody.Append("单据编号:"); strBody.Append(orderId); strBody.Append("<br/>");
            DataRow dr = null;
            if (dsOrderDetails != null)
            {
                if (dsOrderDetails.Tables.Count > 0)
                {
                    if (dsOrderDetails.Tables[0].Rows.Count > 0)
                    {
                        strBody.Append("<table>");
                        strBody.Append("<tr><td>品名</td><td>编码</td><td>数量</td><td>单价</td></tr>");
                        for (int i = 0; i < dsOrderDetails.Tables[0].Rows.Count; i++)
                        {
                            strBody.Append("<tr>");
                            dr = dsOrderDetails.Tables[0].Rows[i];
                            strBody.Append("<td>");
                            strBody.Append(dr["ProName"].ToString());
                            strBody.Append("</td>");
                            strBody.Append("<td>");
                            strBody.Append(dr["ProCode"].ToString());
                            strBody.Append("</td>");
                            strBody.Append("<td>");
                            strBody.Append(dr["ItemNum"].ToString());
                            strBody.Append("</td>");
                            strBody.Append("<td>");
                            strBody.Append(dr["UnitPrice"].ToString());
                            strBody.Append("</td>");
                            strBody.Append("<td>");
                            strBody.Append(dr["FinalSum"].ToString());
                            strBody.Append("</td>");
                            strBody.Append("</tr>");
                        }
                        strBody.Append("</table>");
                    }
                }
            }
            strBody.Append("数量:");
            strBody.Append(itemNum);
            strBody.Append("&nbsp;&nbsp;&nbsp;总计:");
            strBody.Append(totalCost.ToString());
            strBody.Append("<br/>");
            strBody.Append("Ip:"); strBody.Append(regIp); strBody.Append("<br/>");
            strBody.Append("时间:"); strBody.Append(DateTime.Now.ToString()); strBody.Append("<br/>");
            strBody.Append("<hr size='1' noshade='noshade' style='border:1px #cccccc dotted;'/>");
            strBody.Append("</div>");
            return strBody.ToString();
        }
        /// <summary>
        /// Wraps the body in a full XHTML page with inline styles and a link to siteDomain, then
        /// hands it to Mail.SendMail; a return of 0 means success and anything else failure.
        /// </summary>
        private bool SendEmail(string mailFrom, string mailTo, string mailTitle, string mailBody, string mailPwd, string smtpServer, string siteDomain)
        {
            StringBuilder sbBg = new StringBuilder();
            sbBg.Append("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");
            sbBg.Append("<html xmlns='http://www.w3.org/1999/xhtml' ><head><style>");
            sbBg.Append(".bgstyle{ width: 90%;height: 15%; margin: 0px auto; margin-bottom:20px; border:1px solid #96C2F1; background-color: #EFF7FF;font-size:11px;}\n");
            sbBg.Append(".bgstyle h5{margin: 1px;background-color: #B2D3F5;height: 24px;font-size:12px;color:#6699cc}</style>\n");
            sbBg.Append("</head><body><div class='bgstyle'><h5>您的订单信息");
            sbBg.Append("</h5>");
            sbBg.Append(mailBody);
            sbBg.Append("<a target='_blank' href='");
            sbBg.Append(siteDomain);
            sbBg.Append("'>[");
            sbBg.Append(siteDomain);
            sbBg.Append("]</a>");
            sbBg.Append("</div></body></html>");
            int flag = Mail.SendMail(mailFrom, mailTo, mailTitle, sbBg.ToString(), mailPwd, smtpServer);
            if (flag == 0)
                return true;
            else
                return false;
        }
    }
}
