/*
 * Handles member-side Ajax requests. Each public method reads its inputs through
 * Util.GetPageParams, calls a Shop method, and writes a short plain-text code, a JSON string or an
 * HTML fragment to the response. The profile, password-change, address, note, recharge and SMS
 * handlers take the acting member from MisaZoCookie.ReadMemberId, not from request parameters. The
 * delete handlers first load the target record and go on only when its MemberId equals that cookie
 * value. Registration is the only handler here that writes the member cookie, and the captcha and
 * SMS checks compare input against values kept in Session.
 */
using System;
using System.Data;
using System.Web;
using MisaZo.Common;
using MisaZo.Config;
using MisaZo.Entity;
using MisaZo.Logic;
using MisaZo.Web.Html;

namespace MisaZo.Ajax
{
    /// <summary>
    /// 会员：注册、登录检测、找回密码、收货地址、站内短信、密码、充值卡、短信绑定、地区
    /// </summary>
    public class Member
    {
        #region 注册、登录、退出、找回密码
        /// <summary>
        /// 会员注册，参数同注册页(txtUserName、txtPassword、txtEmail…)；1成功，-1用户名已存在，0失败
        /// </summary>
        public void AddMember(HttpContext context)
        {
            // A new entity is filled field by field from the posted form. Anything not set here
            // keeps the entity's default when AddMember stores it.
            MisaZo.Entity.Member pMember = new MisaZo.Entity.Member();
            pMember.AddingTime = DateTime.Now;
            pMember.MemberId = Util.GetPageParams("txtUserName");
            // Only the hashed form returned by Util.EncryptPassword with the "MD5" algorithm name
            // is placed on the entity. The plain text from txtPassword is not kept.
            pMember.Password = Util.EncryptPassword(Util.GetPageParams("txtPassword"), "MD5");
            pMember.Email = Util.GetPageParams("txtEmail");
            pMember.FullName = Util.GetPageParams("txtFullName");
            pMember.Address = Util.GetPageParams("txtAddress");
            pMember.BirthDay = Util.GetPageParams("txtBirthDay");
            pMember.CellPhone = Util.GetPageParams("txtCellPhone");
            pMember.Telephone = Util.GetPageParams("txtTelephone");
            pMember.ZipCode = Util.GetPageParams("txtZipCode");
            pMember.Introduction = Util.GetPageParams("txtIntroduction");
            pMember.Msn = Util.GetPageParams("txtMSN");
            pMember.QQ = Util.GetPageParams("txtQQ");
            pMember.PwdHint = Util.GetPageParams("txtPwdHint");
            pMember.PwdHintAnswer = Util.GetPageParams("txtPwdHintAnswer");
            pMember.RecommendManId = Util.GetPageParams("txtRecommendManId");
            // Province, City and District are joined into one string with fixed suffix text
            // between them. An empty part still leaves its suffix in place.
            pMember.Origin = Util.GetPageParams("Province") + "省" + Util.GetPageParams("City") + "市" + Util.GetPageParams("District");
            // Only the value 1 counts as true here. Any other number, an empty value, or text that
            // ChangeStrToInt turns into something other than 1 gives false.
            pMember.Sex = Util.ChangeStrToInt(Util.GetPageParams("rblSex")) == 1;
            pMember.IsVerified = false;
            pMember.IsBanned = false;
            // A new account starts with zero logins, and its last-login time is the same moment as
            // its registration time.
            pMember.LastLogingTime = DateTime.Now;
            pMember.LoginNum = 0;
            pMember.RegIp = Util.GetUserIP();
            // The existence check runs before anything is written. A taken account therefore
            // returns "-1" and AddMember is never called.
            if (Shop.CheckMember(pMember, false) > 0)
            {
                context.Response.Write("-1");
                return;
            }
            if (Shop.AddMember(pMember) > 0)
            {
                // The cookie is written only after the insert succeeds, so a failed registration
                // does not log anyone in. The TimeSpan(24, 20, 20) means 24 hours, 20 minutes and
                // 20 seconds.
                MisaZoCookie.WriteMemberCookie(pMember.MemberId, MisaZoCookie.ReadMemberLanguage(), new TimeSpan(24, 20, 20));
                context.Response.Write("1");
            }
            else
            {
                context.Response.Write("0");
            }
        }

        /// <summary>
        /// 会员是否已经登录：已登录回复会员帐号，否则0
        /// </summary>
        public void CheckMemberIsLogin(HttpContext context)
        {
            // This is the only handler in the class that sets the content type. The others leave
            // the response default in place.
            context.Response.ContentType = "text/plain";
            // A logged-in member gets the account id read from the cookie. Anyone else gets the
            // literal "0".
            context.Response.Write(Util.IsMemberLogged() ? MisaZoCookie.ReadMemberId() : "0");
        }

        /// <summary>
        /// 退出登录
        /// </summary>
        public void Exit(HttpContext context)
        {
            // Nothing is written to the response, so the client receives an empty body whatever
            // the outcome.
            Util.MemberExit();
        }

        /// <summary>
        /// 找回密码：新密码发到安全邮箱(memberid、email)；1成功，0帐号与邮箱不符，其他失败
        /// </summary>
        public void FindPwd(HttpContext context)
        {
            // The account and email come from the request, not the cookie, so this works without a
            // login. Shop's integer result is sent back unchanged as text.
            context.Response.Write(HtmlUser.RefreshMemberPwdAndSendMail(Util.GetPageParams("memberid"), Util.GetPageParams("email"), 0).ToString());
        }
        #endregion

        #region 注册检测
        /// <summary>
        /// 会员帐号是否可用：ok可用，no已存在
        /// </summary>
        public void CheckMemberId(HttpContext context)
        {
            // Any non-zero count from CheckMember, including counts above 1, reports "no".
            context.Response.Write(Shop.CheckMember(Util.GetPageParams("MemberId")) == 0 ? "ok" : "no");
        }

        /// <summary>
        /// 邮箱是否可用：ok可用，no已存在
        /// </summary>
        public void CheckEmal(HttpContext context)
        {
            context.Response.Write(Shop.CheckMemberEmail(Util.GetPageParams("Email")) == 0 ? "ok" : "no");
        }

        /// <summary>
        /// 验证码(与Session CheckCode比较)：ok正确，error错误
        /// </summary>
        public void CheckVerificationCode(HttpContext context)
        {
            // The stored code is read from Session. If no code was ever generated, it is null and
            // the check fails.
            object code = context.Session["CheckCode"];
            // Both sides are lower-cased, so the comparison ignores case. For example, "Ab3K"
            // typed against a stored "aB3k" gives "ok".
            string checkCode = Util.GetPageParams("CheckCode").ToLower();
            // An empty entry is rejected before comparing, so an empty input can never match.
            context.Response.Write(code != null && checkCode.Length > 0 && code.ToString().ToLower() == checkCode ? "ok" : "error");
        }

        /// <summary>
        /// Cookie值检测：ok相同，error不同或不存在
        /// </summary>
        public void CheckCookie(HttpContext context)
        {
            string cookieName = Util.GetPageParams("CookieName");
            string cookieValue = Util.GetPageParams("CookieValue");
            // If there is no cookie by that name, the indexer yields null and the response is
            // "error".
            HttpCookie cookie = context.Request.Cookies[cookieName];
            context.Response.Write(cookie != null && cookieValue.Contains(cookie.Value) ? "ok" : "error");
        }
        #endregion

        #region 密码
        /// <summary>
        /// 原密码是否正确(oldpwd)：ok，error
        /// </summary>
        public void CheckMemberPassword(HttpContext context)
        {
            // Only a result of exactly 1 counts as correct. Zero, or any count above 1, gives
            // "error".
            context.Response.Write(Shop.CheckMemberPassword(MisaZoCookie.ReadMemberId(), Util.GetPageParams("oldpwd")) == 1 ? "ok" : "error");
        }

        /// <summary>
        /// 原支付密码是否正确(oldpwd)：ok，error
        /// </summary>
        public void CheckMemberPayPassword(HttpContext context)
        {
            context.Response.Write(Shop.CheckMemberPayPassword(MisaZoCookie.ReadMemberId(), Util.GetPageParams("oldpwd")) == 1 ? "ok" : "error");
        }

        /// <summary>
        /// 修改密码(oldpwd、newpwd)：1成功，-1失败，-2原密码错误
        /// </summary>
        public void EditMemberPassword(HttpContext context)
        {
            // The member is read once and reused for both the check and the edit, so both act on
            // the same account.
            string memberId = MisaZoCookie.ReadMemberId();
            // The old password must verify first. A wrong one returns "-2" without calling the
            // edit, while a failed edit returns "-1".
            if (Shop.CheckMemberPassword(memberId, Util.GetPageParams("oldpwd")) == 1)
            {
                context.Response.Write(Shop.EditMemberPassword(memberId, Util.GetPageParams("newpwd")) > 0 ? "1" : "-1");
            }
            else
            {
                context.Response.Write("-2");
            }
        }

        /// <summary>
        /// 修改支付密码(oldpwd、newpwd)：1成功，-1失败，-2原支付密码错误
        /// </summary>
        public void EditMemberPayPassword(HttpContext context)
        {
            string memberId = MisaZoCookie.ReadMemberId();
            // This follows the same order as the login-password change, but checks and edits the
            // separate pay password.
            if (Shop.CheckMemberPayPassword(memberId, Util.GetPageParams("oldpwd")) == 1)
            {
                context.Response.Write(Shop.EditMemberPayPassword(memberId, Util.GetPageParams("newpwd")) > 0 ? "1" : "-1");
            }
            else
            {
                context.Response.Write("-2");
            }
        }
        #endregion

        #region 会员资料
        /// <summary>
        /// 修改会员资料，参数同会员资料页；txtPassword为空时保留原密码。1成功，0失败
        /// </summary>
        public void EditUserinfo(HttpContext context)
        {
            // The member id comes only from the cookie, so a client cannot edit another account by
            // posting an id.
            MisaZo.Entity.Member pMember = new MisaZo.Entity.Member();
            pMember.MemberId = MisaZoCookie.ReadMemberId();
            string password = Util.GetPageParams("txtPassword");
            // A blank password field means "keep the current one". Otherwise the new value is
            // hashed the same way as at registration.
            if (password.Length > 0)
            {
                pMember.Password = Util.EncryptPassword(password, "MD5");
            }
            else
            {
                // The stored password is read back so the full-record update does not overwrite it
                // with an empty value. If the member row cannot be found, the handler answers "0"
                // and stops before any update.
                using (DataSet ds = Shop.GetMemberByMemberId(new MisaZo.Entity.Member(pMember.MemberId)))
                {
                    if (!Util.CheckDataSet(ds))
                    {
                        context.Response.Write("0");
                        return;
                    }
                    pMember.Password = ds.Tables[0].Rows[0]["Password"].ToString();
                }
            }
            string birthDay = Util.GetPageParams("txtBirthDay");
            // An empty birthday is replaced by the current date and time as text, so the column is
            // never set blank by this handler.
            pMember.BirthDay = string.IsNullOrEmpty(birthDay) ? DateTime.Now.ToString() : birthDay;
            pMember.CellPhone = Util.GetPageParams("txtCellPhone");
            pMember.Email = Util.GetPageParams("txtEmail");
            pMember.FullName = Util.GetPageParams("txtFullName");
            pMember.Introduction = Util.GetPageParams("txtIntroduction");
            pMember.Msn = Util.GetPageParams("txtMSN");
            pMember.OtherContactMethod = Util.GetPageParams("txtOtherContactMethod");
            pMember.PwdHint = Util.GetPageParams("txtPwdHint");
            pMember.PwdHintAnswer = Util.GetPageParams("txtPwdHintAnswer");
            pMember.QQ = Util.GetPageParams("txtQQ");
            pMember.Telephone = Util.GetPageParams("txtTelePhone");
            pMember.Address = Util.GetPageParams("txtAddress");
            pMember.ZipCode = Util.GetPageParams("txtZipCode");
            pMember.CompanyName = Util.GetPageParams("txtCompanyName");
            pMember.FirmContactMethod = Util.GetPageParams("txtFirmContactMethod");
            pMember.FirmIntroduction = Util.GetPageParams("txtFirmIntroduction");
            pMember.Fax = Util.GetPageParams("txtFax");
            // Every field listed above is written from the form, so a field left empty on the page
            // clears the stored value.
            context.Response.Write(Shop.EditUIMemberId(pMember) > 0 ? "1" : "0");
        }
        #endregion

        #region 收货地址
        /// <summary>
        /// 添加收货地址(txtConsignee、txtEmail、txtTel、txtAddress、txtZipCode、txtCellPhone、txtFax、txtAddressList配送地区、txtRemarks)：1成功，0失败
        /// </summary>
        public void AddAddress(HttpContext context)
        {
            // ReadAddress fills every shared field and the owner. Only the adding time is specific
            // to creation.
            AddressList addList = ReadAddress();
            addList.AddingTime = DateTime.Now;
            context.Response.Write(Shop.AddList(addList) > 0 ? "1" : "0");
        }

        /// <summary>
        /// 修改收货地址(txtAutoId及添加时的参数)：1成功，0失败
        /// </summary>
        public void EditAddress(HttpContext context)
        {
            AddressList addList = ReadAddress();
            // The record to change is chosen by txtAutoId, and the owner is set again from the
            // cookie by ReadAddress.
            addList.AutoId = Util.GetPageParamsAndToInt("txtAutoId");
            addList.AlteringTime = DateTime.Now;
            context.Response.Write(Shop.EditList(addList) > 0 ? "1" : "0");
        }

        /// <summary>
        /// 删除收货地址(AutoId)：1成功，0失败
        /// </summary>
        public void DeleteAddress(HttpContext context)
        {
            int autoId = Util.GetPageParamsAndToInt("AutoId");
            // The address is loaded first only to check who owns it.
            using (DataSet ds = Shop.GetAddressListByAutoId(autoId))
            {
                // The && chain short-circuits. DelAddressList runs only when the row exists and
                // its MemberId equals the cookie's member id, and otherwise the response is "0"
                // with nothing deleted.
                context.Response.Write(Util.CheckDataSet(ds) && ds.Tables[0].Rows[0]["MemberId"].ToString() == MisaZoCookie.ReadMemberId() && Shop.DelAddressList(autoId) > 0 ? "1" : "0");
            }
        }

        /// <summary>
        /// This is shared by AddAddress and EditAddress, so a form field added here applies to
        /// both.
        /// </summary>
        private static AddressList ReadAddress()
        {
            AddressList addList = new AddressList();
            addList.Consignee = Util.GetPageParams("txtConsignee");
            addList.Email = Util.GetPageParams("txtEmail");
            addList.Tel = Util.GetPageParams("txtTel");
            addList.Address = Util.GetPageParams("txtAddress");
            addList.ZipCode = Util.GetPageParams("txtZipCode");
            addList.CellPhone = Util.GetPageParams("txtCellPhone");
            addList.Fax = Util.GetPageParams("txtFax");
            // The delivery area arrives as text in txtAddressList and is stored as an integer id,
            // using ChangeStrToInt's result for non-numeric input.
            addList.DeliveryAreaId = Util.ChangeStrToInt(Util.GetPageParams("txtAddressList"));
            addList.Remarks = Util.GetPageParams("txtRemarks");
            //收货地址属于当前登录的会员
            addList.MemberId = MisaZoCookie.ReadMemberId();
            return addList;
        }

        #endregion

        #region 站内短信、缺货登记
        /// <summary>
        /// 发送站内短信(Title、Content)：1成功，0失败
        /// </summary>
        public void AddSiteNote(HttpContext context)
        {
            // A new note starts with IsOld set to false and belongs to the member in the cookie.
            SiteNote siteNote = new SiteNote();
            siteNote.Title = Util.GetPageParams("Title");
            siteNote.Content = Util.GetPageParams("Content");
            siteNote.IsOld = false;
            siteNote.MemberId = MisaZoCookie.ReadMemberId();
            context.Response.Write(Shop.AddSiteNote(siteNote) > 0 ? "1" : "0");
        }

        /// <summary>
        /// 删除站内短信(Id)：2成功，-2失败
        /// </summary>
        public void DelSiteNote(HttpContext context)
        {
            int id = Util.GetPageParamsAndToInt("Id");
            using (DataSet ds = Shop.GetSiteNote(id))
            {
                // This uses the same ownership check as DeleteAddress. The note must exist and
                // belong to the cookie member before DelSiteNote runs, and success and failure are
                // reported as "2" and "-2".
                context.Response.Write(Util.CheckDataSet(ds) && ds.Tables[0].Rows[0]["MemberId"].ToString() == MisaZoCookie.ReadMemberId() && Shop.DelSiteNote(id) > 0 ? "2" : "-2");
            }
        }

        /// <summary>
        /// 删除回复的站内短信(Id)：3成功，-3失败
        /// </summary>
        public void DelReSiteNote(HttpContext context)
        {
            int id = Util.GetPageParamsAndToInt("Id");
            // The owner is read from the reply entity returned by GetReSiteNote. The delete runs
            // only when it matches the cookie member, and the result codes are "3" and "-3".
            context.Response.Write(Shop.GetReSiteNote(id).MemberId == MisaZoCookie.ReadMemberId() && Shop.DelReSiteNote(id) > 0 ? "3" : "-3");
        }

        /// <summary>
        /// 修改自己发送的站内短信(Id、Title、Content)：1成功，0失败
        /// </summary>
        public void UpdateSiteNote(HttpContext context)
        {
            // The cookie member id is passed to Shop together with the note Id. This handler does
            // no separate ownership lookup.
            context.Response.Write(Shop.EditSiteNote(Util.GetPageParamsAndToInt("Id"), MisaZoCookie.ReadMemberId(), Util.GetPageParams("Title"), Util.GetPageParams("Content")) > 0 ? "1" : "0");
        }

        /// <summary>
        /// 回复的站内短信标为已读(Id)：1成功，0失败
        /// </summary>
        public void UpdateReSiteNote(HttpContext context)
        {
            // As in UpdateSiteNote, the member id goes to Shop alongside the Id, and a result
            // above 0 is reported as "1".
            context.Response.Write(Shop.EditReSiteNoteIsOld(Util.GetPageParamsAndToInt("Id"), MisaZoCookie.ReadMemberId()) > 0 ? "1" : "0");
        }

        /// <summary>
        /// 缺货登记(proName、needNum、remarks、unitName)：1成功，-1失败
        /// </summary>
        public void AddItemShortage(HttpContext context)
        {
            ItemShortage itemShortage = new ItemShortage();
            itemShortage.MemberId = MisaZoCookie.ReadMemberId();
            itemShortage.ProInNeedName = Util.GetPageParams("proName");
            // The quantity is parsed as a decimal, so fractional amounts such as 2.5 are kept.
            itemShortage.NeedNum = Util.ChangeStrToDecimal(Util.GetPageParams("needNum"));
            itemShortage.Remarks = Util.GetPageParams("remarks");
            itemShortage.UnitName = Util.GetPageParams("unitName");
            // No picture is taken from the request, and the field is stored as an empty string.
            itemShortage.ProPic = string.Empty;
            context.Response.Write(Shop.AddItemShortage(itemShortage) > 0 ? "1" : "-1");
        }
        #endregion

        #region 充值卡
        /// <summary>
        /// 充值卡是否有效(cardNum、cardPwd)：ok，error
        /// </summary>
        public void CheckRechargeCard(HttpContext context)
        {
            // This only checks the card. It does not change the card or the member's balance.
            context.Response.Write(Shop.CheckRechargeCard(Util.GetPageParams("cardNum"), Util.GetPageParams("cardPwd")) > 0 ? "ok" : "error");
        }

        /// <summary>
        /// 用充值卡充值到当前会员(cardNum、cardPwd)：ok，error
        /// </summary>
        public void AddMemberBalanceUseRechargeCard(HttpContext context)
        {
            string memberId = MisaZoCookie.ReadMemberId();
            string cardNum = Util.GetPageParams("cardNum");
            string cardPwd = Util.GetPageParams("cardPwd");
            // The card is validated before its face value is read or anything is written. An
            // invalid card falls through to "error".
            if (Shop.CheckRechargeCard(cardNum, cardPwd) > 0)
            {
                PayRecord payRecord = new PayRecord();
                payRecord.MemberId = memberId;
                payRecord.IsPlus = true;
                // The amount credited is the card's face value from Shop, not a figure sent by the
                // client.
                payRecord.DepositNum = Shop.GetRechargeCardFaceValue(cardNum, cardPwd);
                payRecord.CurrencyName = "RMB";
                payRecord.PayModeName = "充值卡";
                payRecord.DepositingTime = DateTime.Now;
                // The card status is set to 2 for this member first. The pay record is added only
                // if that update reports a changed row, and if either step fails the response is
                // "error".
                if (Shop.EditRechargeCardStatus(cardNum, cardPwd, 2, memberId) > 0 && Shop.AddPayRecord(payRecord) > 0)
                {
                    // The early return keeps the shared "error" line below from also being
                    // written.
                    context.Response.Write("ok");
                    return;
                }
            }
            context.Response.Write("error");
        }
        #endregion

        #region 短信
        /// <summary>
        /// 会员的短信手机及短信确认支付状态：手机|状态，error
        /// </summary>
        public void GetMemberSmsCellPhoneAndSmsConfirmPay(HttpContext context)
        {
            using (DataSet ds = Shop.GetMemberSmsCellPhoneAndSmsConfirmPay(MisaZoCookie.ReadMemberId()))
            {
                if (Util.CheckDataSet(ds))
                {
                    DataRow row = ds.Tables[0].Rows[0];
                    // The response joins the phone and the flag with a pipe, for example
                    // "13800000000|True". Clients split on "|".
                    context.Response.Write(row["smsCellPhone"].ToString() + "|" + row["IsOpenSmsConfirmPay"].ToString());
                }
                else
                {
                    context.Response.Write("error");
                }
            }
        }

        /// <summary>
        /// 修改短信确认支付状态(SmsConfirmPayStatus)
        /// </summary>
        public void EditMemberSmsConfirmPayStatus(HttpContext context)
        {
            // The posted flag is turned into a bool by ChangeStrToBool before it is stored.
            bool status = Util.ChangeStrToBool(Util.GetPageParams("SmsConfirmPayStatus"));
            // This handler answers with one of two fixed message strings instead of a numeric
            // code.
            context.Response.Write(Shop.EditMemberSmsConfirmPayStatus(MisaZoCookie.ReadMemberId(), status) > 0 ? "修改成功" : "修改失败");
        }

        /// <summary>
        /// 绑定短信手机(smsCellPhone须为验证码发往的号码、smscode短信验证码)：1成功，0失败，-1验证码错误
        /// </summary>
        public void BindMemberSmsCellPhone(HttpContext context)
        {
            string memberId = MisaZoCookie.ReadMemberId();
            string smsCode = Util.GetPageParams("smscode");
            bool codeRight = false;
            // The stored code is looked up by member id and the client's IP address together.
            using (DataSet ds = Shop.GetSmsVerificationCode(memberId, Util.ClientIp(), true))
            {
                if (Util.CheckDataSet(ds))
                {
                    // Three conditions must all hold: the code is not empty, it equals the stored
                    // smsRandNum, and the posted phone equals Session["SmsCellPhone"]. The last
                    // one stops a verified code from being used to bind a different number.
                    codeRight = smsCode.Length > 0 && ds.Tables[0].Rows[0]["smsRandNum"].ToString() == smsCode && Util.GetPageParams("smsCellPhone") == (context.Session["SmsCellPhone"] as string);
                }
            }
            // A missing code row also leaves codeRight false, so it too returns "-1" before any
            // write.
            if (!codeRight)
            {
                context.Response.Write("-1");
                return;
            }
            context.Response.Write(Shop.EditMemberSmsCellPhone(memberId, Util.GetPageParams("smsCellPhone"), true) > 0 ? "1" : "0");
        }
        #endregion

        #region 地区
        /// <summary>
        /// 某地区的下级地区(ParentId，0为省份)，Json
        /// </summary>
        public void GetLocationList(HttpContext context)
        {
            // A ParentId of 0 asks for the top level of locations.
            int parentId = Util.ChangeStrToInt(Util.GetPageParams("ParentId"));
            MisaZo.Json.Util.JsonResult<DataSet> json = new MisaZo.Json.Util.JsonResult<DataSet>();
            json.DataItem = Shop.GetLocation(parentId);
            // Success is set to true whatever GetLocation returns, including an empty DataSet.
            json.Success = true;
            context.Response.Write(json.Serialize());
        }

        /// <summary>
        /// 当前城市(CityName)的区域列表，option
        /// </summary>
        public void GetCurrentLocationList(HttpContext context)
        {
            System.Text.StringBuilder html = new System.Text.StringBuilder();
            using (DataSet ds = Shop.GetCityAreaListByCityName(Util.GetPageParams("CityName")))
            {
                // If the city has no areas, the builder stays empty and the response body is
                // empty.
                if (Util.CheckDataSet(ds))
                {
                    // The empty first option lets the select start with no area chosen.
                    html.Append("<option></option>");
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Each area name is HTML-encoded once and used both as the option value
                        // and as the visible text.
                        string area = HttpUtility.HtmlEncode(row["CityArea"].ToString());
                        html.Append("<option value='" + area + "'>" + area + "</option>\r");
                    }
                }
            }
            context.Response.Write(html.ToString());
        }
        #endregion
    }
}
