// 会员登录、注册、找回密码与会员中心页面的脚本
function Ajax(method, url, data) {
    var x = new XMLHttpRequest();
    x.open(method, url, false);
    if (method == "POST") x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    x.send(data || null);
    return x.responseText;
}
function Val(id) { return document.getElementById(id).value; }
function Q(v) { return encodeURIComponent(v); }
// 页面回调(ICallbackEventHandler)
function CallBack(url, arg) {
    return Ajax("POST", url, "__EVENTTARGET=&__EVENTARGUMENT=&__VIEWSTATE=&__CALLBACKID=__Page&__CALLBACKPARAM=" + Q(arg));
}
function LoginOut() { location.href = "/SignOut.aspx"; }
function LastLoginTime(id) { Ajax("GET", "/LastLoginTime.ashx?MemberId=" + Q(id)); }
function MemberLogin() {
    var r = CallBack("/UserLogin.aspx", Val("txtAccount") + "|" + Val("txtPassword") + "|" + Val("txtVerificationCode").toLowerCase());
    r = r.substring(r.lastIndexOf("|") + 1);
    if (r == "0") { location.href = "/UserCenter.aspx"; }
    else if (r == "-1") { alert("您的帐号已被禁用!暂时不能登录使用!"); }
    else { alert("您的帐号、密码或验证码有误!请重新输入!"); }
}
function CheckMemberId() {
    var ok = Ajax("GET", "/CheckMemberId.ashx?Roler=0&Email=&MemberId=" + Q(Val("txtUserName"))) == "OK";
    document.getElementById("spanUserName").innerHTML = ok ? "可以注册" : "该用户名已被注册";
    return ok;
}
function CheckReg(f) {
    if (f.txtUserName.value == "" || f.txtPassword.value == "") { alert("请输入用户名和密码!"); return false; }
    if (f.txtPassword.value != f.txtConfirmPwd.value) { alert("两次输入的密码不一致!"); return false; }
    if (!document.getElementById("chkAgree").checked) { alert("请阅读并同意注册协议!"); return false; }
    if (!CheckMemberId()) { alert("该用户名已被注册!"); return false; }
    if (Ajax("GET", "/Handler/UserCenter/CheckVerificationCode.ashx?CheckCode=" + Q(Val("txtVerificationCode"))) != "ok") { alert("验证码不正确!"); return false; }
    return true;
}
function shopmouseclick(p, img) { document.getElementById(img).style.display = "none"; }
function shopmouseout(p, img) { document.getElementById(img).style.display = ""; }
function pwStrength(v) { }
function FindMemberId() {
    document.getElementById("findresult").innerHTML = Ajax("GET", "/FindPassword.ashx?Roler=1&UserName=" + Q(Val("txtUserName")) + "&Email=" + Q(Val("txtEmail")));
}
function FindPwdHint() {
    document.getElementById("findresult").innerHTML = Ajax("GET", "/FindPassword.ashx?Roler=2&UserName=" + Q(Val("txtUserName")) + "&PwdHint=" + Q(Val("txtPwdHintAnswer")));
}
function FindPwd() {
    if (Val("txtPassWord") != Val("txtConfirmPwd")) { alert("两次输入的密码不一致!"); return; }
    document.getElementById("findresult").innerHTML = Ajax("GET", "/FindPassword.ashx?Roler=3&UserName=" + Q(Val("txtUserName")) + "&Pwd=" + Q(Val("txtPassWord")));
}
function SendNewPwd() {
    var r = Ajax("GET", "/FindBackPwd.aspx?pwdtype=0&memberid=" + Q(Val("txtUserName")) + "&email=" + Q(Val("txtEmail")));
    alert(r == "1" ? "新密码已发送到您的安全邮箱!" : (r == "0" ? "用户名与安全邮箱不符!" : "邮件发送失败!"));
}
function DelMsg(id) { if (confirm("确定删除该地址吗?")) location.href = "/Del_AddressList.aspx?AutoId=" + id; }
function UrlInfo(id) {
    if (!confirm("确定取消该订单吗?")) return;
    var r = parseInt(Ajax("GET", "/Center/UpdateOrderStaus.aspx?AutoId=" + id));
    alert({ "1": "订单已取消!", "-2": "请先登录!", "-3": "该订单已付款，不能取消!", "-4": "该订单不存在!" }[r] || "取消失败!");
    if (r == 1) location.reload();
}
function DelPro(id) { if (confirm("确定删除该收藏吗?")) location.href = "/UserCollection.aspx?AutoId=" + id; }
function DropMessages(a, ul) { var e = document.getElementById(ul); if (e) e.style.display = e.style.display == "none" ? "" : "none"; }
function DropProCommand(a, ul) { DropMessages(a, ul); }
function AddItemShortage() {
    var r = CallBack("/UserItemShortage.aspx", Val("txtProName") + "^" + Val("txtNeedNum") + "^" + Val("txtRemarks"));
    alert(r.substring(r.lastIndexOf("|") + 1));
    location.reload();
}
function AddSiteNote() {
    var r = Ajax("POST", "/AddSiteNote.aspx", "Type=Add&Title=" + Q(Val("txtTitle")) + "&Content=" + Q(Val("txtContent")));
    alert(r == "1" ? "发送成功!" : "发送失败!");
    if (r == "1") location.href = "/Center/UserSiteNote.aspx";
}
function DelSiteNote(id, type) {
    if (!confirm("确定删除该短信吗?")) return;
    Ajax("POST", "/AddSiteNote.aspx", "Type=" + type + "&Id=" + id);
    location.reload();
}
function UpdateMemberRank() {
    var r = Ajax("GET", "/Center/UpdateMemberRank.ashx");
    alert({ "1": "升级成功!", "0": "您已是最高等级!", "-2": "积分不足，不能升级!", "-4": "请先登录!" }[r] || "升级失败!");
    location.reload();
}
function RechargeByCard() {
    var r = Ajax("GET", "/Ajax_a.aspx?mode=addmemberbalanceuserechargecard&memberId=" + Q(MemberIdOf()) + "&cardNum=" + Q(Val("txtCardNum")) + "&cardPwd=" + Q(Val("txtCardPwd")));
    alert(r == "ok" ? "充值成功!" : "充值卡无效或已使用!");
    location.reload();
}
function MemberIdOf() { return document.getElementById("memberid") ? document.getElementById("memberid").value : ""; }
function SendSmsCode() {
    alert(Ajax("GET", "/Ajax_a.aspx?mode=sendsmsverificationcodebybind&smsMsg=" + Q("您的手机绑定验证码为") + "&smsCellPhone=" + Q(Val("txtSmsCellPhone"))));
}
function BindMobile() {
    var r = Ajax("GET", "/Ajax_a.aspx?mode=BindMemberSmsCellPhone&smsCellPhone=" + Q(Val("txtSmsCellPhone")) + "&smscode=" + Q(Val("txtSmsCode")));
    alert(r == "1" ? "绑定成功!" : (r == "-1" ? "短信验证码错误!" : "绑定失败!"));
    if (r == "1") location.reload();
}
function EditPassword(mode) {
    if (Val("txtNewPwd") != Val("txtConfirmPwd")) { alert("两次输入的新密码不一致!"); return; }
    var r = Ajax("GET", "/Ajax_a.aspx?mode=" + mode + "&oldpwd=" + Q(Val("txtOldPwd")) + "&newpwd=" + Q(Val("txtNewPwd")));
    alert(r == "1" ? "修改成功!" : (r == "-2" ? "原密码不正确!" : "修改失败!"));
}
function AddConsignee() {
    var r = CallBack("/AddConsigneeInfo.aspx", [Val("txtConsignee"), Val("txtEmail"), Val("txtTel"), Val("txtAddress"), Val("txtZipCode"), Val("txtCellPhone"), Val("txtFax"), Val("ddlArea"), Val("txtRemarks")].join("|"));
    r = r.substring(r.lastIndexOf("|") + 1);
    alert(r == "1" ? "添加成功!" : "添加失败!");
    if (r == "1") location.href = "/UserAddress.aspx";
}
