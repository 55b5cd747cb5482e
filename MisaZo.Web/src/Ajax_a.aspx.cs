/*
 * Answers in-page requests from the site's own pages with short plain-text or HTML-fragment
 * replies. Page_Load checks the referer, reads the "mode" parameter and dispatches to one private
 * handler. Each handler reads its own page parameters, calls Shop for the data work and writes a
 * status token such as "ok", "error", "1", "-1", "-2" or a display message. Most handlers that act
 * on a member take the id from MisaZoCookie.ReadMemberId, but the recharge-card top-up and
 * full-name check read memberId from the request. The SMS flow spans two requests:
 * SendSmsVerificationCode throttles, sends a code and stores the target phone in
 * Session["SmsCellPhone"], and BindMemberSmsCellPhone later requires both the code and that same
 * phone before saving it.
 */
namespace MisaZo.Web
{
    using MisaZo.Common;
    using MisaZo.Logic;
    using MisaZo.Plugin;
    using System;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Web.UI;

    /// <summary>
    /// The page keeps no state in fields; the only value shared between requests is the Session key
    /// written on the SMS send path and read on the bind path.
    /// </summary>
    public class Ajax_a : Page
    {
        /// <summary>
        /// Writes nothing itself when the referer check fails, when mode is missing, or when mode
        /// matches no case. Case labels are compared exactly, so mixed-case modes such as
        /// "EditMemberSmsConfirmPayStatus" must be sent with that exact casing.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Util.IsValidatorReferer())
            {
                string pageParams = Util.GetPageParams("mode");
                if (pageParams != null)
                {
                    switch (pageParams)
                    {
                        case "checkmemberid":
                            this.CheckMemberId();
                            return;

                        case "checkmemberemail":
                            this.CheckMemberEmail();
                            return;

                        case "checkmemberpassword":
                            this.CheckMemberPassword();
                            return;

                        case "checkmemberpaypassword":
                            this.CheckMemberPayPassword();
                            return;

                        case "editmemberpassword":
                            this.EditMemberPassword();
                            return;

                        case "editmemberpaypassword":
                            this.EditMemberPayPassword();
                            return;

                        case "getcookie":
                            this.GetCookieByName();
                            return;

                        case "checkcookie":
                            this.CheckCookie();
                            return;

                        case "checkmemberfullname":
                            this.CheckMemberFullName();
                            return;

                        case "checkrechargecard":
                            this.CheckRechargeCard();
                            return;

                        case "addmemberbalanceuserechargecard":
                            this.AddMemberBalanceUseRechargeCard();
                            return;

                        case "getmembersmscellphoneandsmsconfirmpay":
                            this.GetMemberSmsCellPhoneAndSmsConfirmPay();
                            return;

                        case "EditMemberSmsConfirmPayStatus":
                            this.EditMemberSmsConfirmPayStatus();
                            return;

                        // Only the bind purpose reaches the SMS sender; this prefix becomes the
                        // start of the SMS text, and StartSendSmsVerificationCode appends the code
                        // and a full stop to it.
                        case "sendsmsverificationcodebybind":
                            this.SendSmsVerificationCode("您的手机绑定验证码为");
                            return;

                        case "BindMemberSmsCellPhone":
                            this.BindMemberSmsCellPhone();
                            return;

                        case "GetCategoryAppendSelectByParentId":
                            this.GetCategoryAppendSelectByParentId();
                            return;

                        case "GetCatAttributeAppendSelect":
                            this.GetCatAttributeAppendSelectByAttrName();
                            return;

                        case "GetRechargeCardProduct":
                            this.GetRechargeCardProduct();
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Tops up a balance from a recharge card in three dependent steps: validate the card
        /// number and password, mark the card with status 2 against the member, then insert a
        /// positive pay record for the card's face value. Writes "ok" only when all three succeed
        /// and "error" otherwise; the card status is written before the pay record, as two separate
        /// calls.
        /// </summary>
        private void AddMemberBalanceUseRechargeCard()
        {
            string memberId = Util.GetPageParams("memberId");
            string cardNum = Util.GetPageParams("cardNum");
            string cardPwd = Util.GetPageParams("cardPwd");
            if (Shop.CheckRechargeCard(cardNum, cardPwd) > 0)
            {
                // The record is only built here; it is saved only after the card status update
                // returns a positive count.
                MisaZo.Entity.PayRecord payRecord = new MisaZo.Entity.PayRecord {
                    MemberId = memberId,
                    IsPlus = true,
                    DepositNum = Shop.GetRechargeCardFaceValue(cardNum, cardPwd),
                    CurrencyName = "RMB",
                    PayModeName = "充值卡",
                    DepositingTime = DateTime.Now
                };
                // A result of 0 or less stops the top-up here, before any pay record is written.
                if (Shop.EditRechargeCardStatus(cardNum, cardPwd, 2, memberId) > 0)
                {
                    if (Shop.AddPayRecord(payRecord) > 0)
                    {
                        base.Response.Write("ok");
                    }
                    else
                    {
                        base.Response.Write("error");
                    }
                }
                else
                {
                    base.Response.Write("error");
                }
            }
            else
            {
                base.Response.Write("error");
            }
        }

        /// <summary>
        /// Binds the phone only when the SMS code matches and the posted smsCellPhone equals the
        /// number stored in Session when the code was sent, so a code sent to one number can't be
        /// used to bind a different one. Replies "1" when Shop updates a row, "0" when it changes
        /// nothing, and "-1" when either check fails.
        /// </summary>
        private void BindMemberSmsCellPhone()
        {
            if (this.CheckClientSmsVerificationCode() && Util.GetPageParams("smsCellPhone") == (base.Session["SmsCellPhone"] as string))
            {
                // The member id comes from the cookie, not from the request, so only the signed-in
                // member's record is changed.
                string writeMemberId = MisaZoCookie.ReadMemberId();
                string smsCellPhone = Util.GetPageParams("smsCellPhone");
                if (Shop.EditMemberSmsCellPhone(writeMemberId, smsCellPhone, true) > 0)
                {
                    base.Response.Write("1");
                }
                else
                {
                    base.Response.Write("0");
                }
            }
            else
            {
                base.Response.Write("-1");
            }
        }

        /// <summary>
        /// Returns true only when a stored code row exists for this member and client IP (fetched
        /// with true as the third argument) and its smsRandNum equals the posted smscode, compared
        /// ordinal and case-sensitive. An empty or missing posted code always yields false, so a
        /// blank stored code can't be matched by sending nothing.
        /// </summary>
        private bool CheckClientSmsVerificationCode()
        {
            bool flag = false;
            string pageParams = Util.GetPageParams("smscode");
            string writeMemberId = MisaZoCookie.ReadMemberId();
            string ip = Util.ClientIp();
            DataSet smsVerificationCode = Shop.GetSmsVerificationCode(writeMemberId, ip, true);
            // When CheckDataSet rejects the set, flag stays false and no row is read.
            if (Util.CheckDataSet(smsVerificationCode))
            {
                DataRow row = smsVerificationCode.Tables[0].Rows[0];
                string str2 = row["smsRandNum"].ToString();
                int num = Util.ChangeStrToInt(row["smsSendNum"].ToString());
                DateTime time = Util.ConvertToDateTime(row["smsSendTime"].ToString());
                if (!string.IsNullOrEmpty(pageParams) && string.Equals(str2, pageParams, StringComparison.Ordinal))
                {
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// Replies "ok" when the named request cookie exists and its value occurs within
        /// CookieValue. The test is String.Contains, a substring test: a cookie value "12" passes
        /// against "3,12,45" and also against "123". A missing cookie gives "error".
        /// </summary>
        private void CheckCookie()
        {
            string pageParams = Util.GetPageParams("CookieName");
            string cookieValueArray = Util.GetPageParams("CookieValue");
            if (base.Request.Cookies[pageParams] != null)
            {
                if (cookieValueArray.Contains(base.Request.Cookies[pageParams].Value.ToString()))
                {
                    base.Response.Write("ok");
                }
                else
                {
                    base.Response.Write("error");
                }
            }
            else
            {
                base.Response.Write("error");
            }
        }

        /// <summary>
        /// Reports availability: "ok" when Shop returns 0 for this email, and "no" for any other
        /// result, so a count of 1 or more reads as already taken.
        /// </summary>
        private void CheckMemberEmail()
        {
            string email = Util.GetPageParams("Email");
            if (Shop.CheckMemberEmail(email) == 0)
            {
                base.Response.Write("ok");
            }
            else
            {
                base.Response.Write("no");
            }
        }

        /// <summary>
        /// Unlike the id and email checks, success here is a positive count: "ok" only when Shop
        /// returns more than 0 for this memberId and fullName pair.
        /// </summary>
        private void CheckMemberFullName()
        {
            string memberId = Util.GetPageParams("memberId");
            string fullName = Util.GetPageParams("fullName");
            if (Shop.CheckMemberFullName(memberId, fullName) > 0)
            {
                base.Response.Write("ok");
            }
            else
            {
                base.Response.Write("error");
            }
        }

        /// <summary>
        /// Uses the same rule as CheckMemberEmail, where 0 means free, applied to the MemberId
        /// parameter.
        /// </summary>
        private void CheckMemberId()
        {
            string memberId = Util.GetPageParams("MemberId");
            if (Shop.CheckMember(memberId) == 0)
            {
                base.Response.Write("ok");
            }
            else
            {
                base.Response.Write("no");
            }
        }

        /// <summary>
        /// Requires a result of exactly 1, so 0 or any other count, such as 2, reads as "error".
        /// The member id comes from the cookie.
        /// </summary>
        private void CheckMemberPassword()
        {
            string userPassword = Util.GetPageParams("oldpwd");
            if (Shop.CheckMemberPassword(MisaZoCookie.ReadMemberId(), userPassword) == 1)
            {
                base.Response.Write("ok");
            }
            else
            {
                base.Response.Write("error");
            }
        }

        /// <summary>
        /// Follows the same exact-1 rule as CheckMemberPassword, checked against the pay password.
        /// </summary>
        private void CheckMemberPayPassword()
        {
            string filterHtmlStr = Util.GetPageParams("oldpwd");
            if (Shop.CheckMemberPayPassword(MisaZoCookie.ReadMemberId(), filterHtmlStr) == 1)
            {
                base.Response.Write("ok");
            }
            else
            {
                base.Response.Write("error");
            }
        }

        /// <summary>
        /// Checks the card number and password without changing anything; the top-up path repeats
        /// this check itself before it spends the card.
        /// </summary>
        private void CheckRechargeCard()
        {
            string cardNum = Util.GetPageParams("cardNum");
            string cardPwd = Util.GetPageParams("cardPwd");
            if (Shop.CheckRechargeCard(cardNum, cardPwd) > 0)
            {
                base.Response.Write("ok");
            }
            else
            {
                base.Response.Write("error");
            }
        }

        /// <summary>
        /// Turns the result of CheckClientSmsVerificationCode into a success or error message for
        /// display.
        /// </summary>
        private void CheckSmsVerificationCode()
        {
            if (this.CheckClientSmsVerificationCode())
            {
                base.Response.Write("校验成功，你可以继续下一步操作");
            }
            else
            {
                base.Response.Write("你输入的短信验证码错误,请核对短信收到的验证码");
            }
        }

        /// <summary>
        /// Changes the login password only after the old one checks out. Reply codes: "1" updated,
        /// "-1" old password accepted but the update changed nothing, "-2" old password rejected.
        /// </summary>
        private void EditMemberPassword()
        {
            string password = Util.GetPageParams("newpwd");
            string userPassword = Util.GetPageParams("oldpwd");
            string writeMemberId = MisaZoCookie.ReadMemberId();
            if (Shop.CheckMemberPassword(writeMemberId, userPassword) == 1)
            {
                if (Shop.EditMemberPassword(writeMemberId, password) > 0)
                {
                    base.Response.Write("1");
                }
                else
                {
                    base.Response.Write("-1");
                }
            }
            else
            {
                base.Response.Write("-2");
            }
        }

        /// <summary>
        /// Pay-password counterpart with the same reply codes; the old value is checked against the
        /// pay password, not the login password.
        /// </summary>
        private void EditMemberPayPassword()
        {
            string payPassword = Util.GetPageParams("newpwd");
            string userPassword = Util.GetPageParams("oldpwd");
            string writeMemberId = MisaZoCookie.ReadMemberId();
            if (Shop.CheckMemberPayPassword(writeMemberId, userPassword) == 1)
            {
                if (Shop.EditMemberPayPassword(writeMemberId, payPassword) > 0)
                {
                    base.Response.Write("1");
                }
                else
                {
                    base.Response.Write("-1");
                }
            }
            else
            {
                base.Response.Write("-2");
            }
        }

        private void EditMemberSmsConfirmPayStatus()
        {
            // The posted text is turned into a bool by Util.ChangeStrToBool and saved for the
            // cookie member; the reply is a success or failure message rather than a code.
            bool flag = Util.ChangeStrToBool(Util.GetPageParams("SmsConfirmPayStatus"));
            string memberId = MisaZoCookie.ReadMemberId();
            if (Shop.EditMemberSmsConfirmPayStatus(memberId, flag) > 0)
            {
                base.Response.Write("修改成功");
            }
            else
            {
                base.Response.Write("修改失败");
            }
        }

        /// <summary>
        /// Builds one option per comma-separated piece of each matching row's optionalValue, using
        /// the piece as both value and text. A row holding "Red,Blue" gives two options, Red and
        /// Blue. An empty optionalValue still yields one empty option because Split returns a
        /// single empty piece, while no matching rows give an empty body.
        /// </summary>
        private void GetCatAttributeAppendSelectByAttrName()
        {
            int catId = Util.GetPageParamsAndToInt("catId");
            string attrName = Util.GetPageParams("attrName");
            DataSet catAttributeByAttrName = Shop.GetCatAttributeByAttrName(catId, attrName);
            StringBuilder builder = new StringBuilder();
            if (Util.CheckDataSet(catAttributeByAttrName))
            {
                foreach (DataRow row in catAttributeByAttrName.Tables[0].Rows)
                {
                    foreach (string str2 in row["optionalValue"].ToString().Split(new char[] { ',' }))
                    {
                        builder.Append("<option value=\"" + str2.ToString() + "\">");
                        builder.Append(str2.ToString());
                        builder.Append("</option>");
                    }
                }
            }
            base.Response.Write(builder.ToString());
        }

        /// <summary>
        /// Lists the child categories of parentId as option lines, with AutoId as the value and
        /// catName as the text, each line ending in CRLF. When no rows come back, the body is
        /// empty.
        /// </summary>
        private void GetCategoryAppendSelectByParentId()
        {
            int parentId = Util.GetPageParamsAndToInt("parentId");
            DataSet categoryByParentId = Shop.GetCategoryByParentId(parentId);
            if (Util.CheckDataSet(categoryByParentId))
            {
                StringBuilder builder = new StringBuilder();
                foreach (DataRow row in categoryByParentId.Tables[0].Rows)
                {
                    builder.Append("<option value=\"" + row["AutoId"].ToString() + "\">");
                    builder.Append(row["catName"].ToString());
                    builder.Append("</option>\r\n");
                }
                base.Response.Write(builder.ToString());
            }
            else
            {
                base.Response.Write("");
            }
        }

        /// <summary>
        /// Echoes the value of the named request cookie, or "-1" when the request doesn't carry it.
        /// </summary>
        private void GetCookieByName()
        {
            string pageParams = Util.GetPageParams("CookieName");
            if (base.Request.Cookies[pageParams] != null)
            {
                base.Response.Write(base.Request.Cookies[pageParams].Value.ToString());
            }
            else
            {
                base.Response.Write("-1");
            }
        }

        /// <summary>
        /// Replies with the first row's smsCellPhone and IsOpenSmsConfirmPay joined by a pipe, so
        /// the caller must split on "|"; "error" when no row comes back.
        /// </summary>
        private void GetMemberSmsCellPhoneAndSmsConfirmPay()
        {
            DataSet dataSet = Shop.GetMemberSmsCellPhoneAndSmsConfirmPay(MisaZoCookie.ReadMemberId());
            if (Util.CheckDataSet(dataSet))
            {
                DataRow row = dataSet.Tables[0].Rows[0];
                base.Response.Write(row["smsCellPhone"].ToString() + "|" + row["IsOpenSmsConfirmPay"].ToString());
            }
            else
            {
                base.Response.Write("error");
            }
        }

        /// <summary>
        /// Finds the product for the category and attribute string and replies with AutoId and a
        /// price from the first row, separated by a comma. The price passes through
        /// ChangeStrToDecimal with 2 as its second argument. The reply is "empty" when nothing
        /// matches.
        /// </summary>
        private void GetRechargeCardProduct()
        {
            int catId = Util.GetPageParamsAndToInt("catId");
            string attrArrayValue = Util.GetPageParams("attrArrayValue");
            DataSet rechargeCardProduct = Shop.GetRechargeCardProduct(catId, attrArrayValue);
            if (Util.CheckDataSet(rechargeCardProduct))
            {
                DataRow row2 = rechargeCardProduct.Tables[0].Rows[0];
                base.Response.Write(row2["AutoId"].ToString() + "," + Util.ChangeStrToDecimal(row2["RetailPrice"].ToString(), 2).ToString());
            }
            else
            {
                base.Response.Write("empty");
            }
        }

        /// <summary>
        /// Throttles sending by the stored row for this member and IP. With smsSendNum 1 or 2, the
        /// last send must be at least 181 seconds old; with 3, at least 3601 seconds. When there is
        /// no stored row, the code is sent at once. Example: with a count of 1 and a last send at
        /// 10:00:00, a new send is allowed from 10:03:01.
        /// </summary>
        private void SendSmsVerificationCode(string message)
        {
            string writeMemberId = MisaZoCookie.ReadMemberId();
            string ip = Util.ClientIp();
            DataSet smsVerificationCode = Shop.GetSmsVerificationCode(writeMemberId, ip, true);
            if (Util.CheckDataSet(smsVerificationCode))
            {
                DataRow row = smsVerificationCode.Tables[0].Rows[0];
                DateTime time = Util.ConvertToDateTime(row["smsSendTime"].ToString());
                switch (Util.ChangeStrToInt(row["smsSendNum"].ToString()))
                {
                    case 1:
                        if (DateTime.Now >= time.AddSeconds(181.0))
                        {
                            this.StartSendSmsVerificationCode(writeMemberId, ip, message);
                        }
                        else
                        {
                            base.Response.Write("你已经发送过验证码了，请过三分钟后重试");
                            // Response.End stops the request here, so the configuration message
                            // after the switch is never reached on this path.
                            base.Response.End();
                        }
                        return;

                    case 2:
                        if (DateTime.Now >= time.AddSeconds(181.0))
                        {
                            this.StartSendSmsVerificationCode(writeMemberId, ip, message);
                        }
                        else
                        {
                            base.Response.Write("你已经发送过验证码了，请过三分钟后重试");
                            base.Response.End();
                        }
                        return;

                    case 3:
                        if (DateTime.Now >= time.AddSeconds(3601.0))
                        {
                            this.StartSendSmsVerificationCode(writeMemberId, ip, message);
                        }
                        else
                        {
                            base.Response.Write("你已经连续三次发送验证码了，请过一个小时后重试");
                            base.Response.End();
                        }
                        return;
                }
                // Reached only for a send count outside 1 to 3, such as 0 or 4.
                base.Response.Write("短信系统配置出错，请联系管理员");
                base.Response.End();
            }
            else
            {
                this.StartSendSmsVerificationCode(writeMemberId, ip, message);
            }
        }

        /// <summary>
        /// Reads the provider settings, target phone and code from one row returned by Shop with
        /// false as the third argument, then sends the SMS and reports the outcome as a message.
        /// Every branch ends the response with Response.End.
        /// </summary>
        private void StartSendSmsVerificationCode(string memberId, string clientIp, string message)
        {
            DataSet smsVerificationCode = Shop.GetSmsVerificationCode(memberId, clientIp, false);
            if (Util.CheckDataSet(smsVerificationCode))
            {
                DataRow row = smsVerificationCode.Tables[0].Rows[0];
                int serviceProvider = Util.ChangeStrToInt(row["ServiceProvider"].ToString());
                string account = row["Account"].ToString();
                string pwd = row["Pwd"].ToString();
                string cellPhone = row["smsCellPhone"].ToString();
                // A member with no stored phone uses the posted smsCellPhone; an empty posted
                // value ends the request with an error message.
                if (string.IsNullOrEmpty(cellPhone))
                {
                    string pageParams = Util.GetPageParams("smsCellPhone");
                    if (pageParams == "")
                    {
                        base.Response.Write("传入的手机号码为空");
                        base.Response.End();
                    }
                    else
                    {
                        cellPhone = pageParams;
                    }
                }
                // The number is saved before the provider check so that BindMemberSmsCellPhone can
                // later require the same number. It stays stored even when the send that follows
                // fails.
                base.Session["SmsCellPhone"] = cellPhone;
                string str4 = row["smsRandNum"].ToString();
                int num = Util.ChangeStrToInt(row["smsSendNum"].ToString());
                DateTime time = Util.ConvertToDateTime(row["smsSendTime"].ToString());
                // A provider value of 0 stops with a configuration message before any send is
                // attempted; any other value is passed to SmsSendInterface.
                if (serviceProvider == 0)
                {
                    base.Response.Write("短信接口未配置，请联系管理员");
                    base.Response.End();
                }
                else
                {
                    // The caller's prefix gets the code and a full-width full stop appended,
                    // giving prefix + code + "。".
                    message = message + str4 + "。";
                    if (MisaZo.Plugin.SMS.SmsSendInterface(serviceProvider, account, pwd, cellPhone, message))
                    {
                        base.Response.Write("验证码已成功发送至" + cellPhone + "，请填写收到的验证码");
                        base.Response.End();
                    }
                    else
                    {
                        base.Response.Write("短信验证码送失败，请重新发送验证码");
                        base.Response.End();
                    }
                }
            }
            else
            {
                base.Response.Write("短信系统配置出错，请联系管理员");
                base.Response.End();
            }
        }
    }
}
