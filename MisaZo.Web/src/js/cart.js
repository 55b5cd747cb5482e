// 购物车、结算与付款页面的脚本：页面回调(ICallbackEventHandler)与 A*.aspx 请求
function CartAjax(method, url, data) {
    var x = new XMLHttpRequest();
    x.open(method, url, false);
    if (method == "POST") x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    x.send(data || null);
    return x.responseText;
}
function CartVal(id) { var e = document.getElementById(id); return e ? e.value : ""; }
function CartRadio(name) {
    var r = document.getElementsByName(name);
    for (var i = 0; i < r.length; i++) if (r[i].checked) return r[i].value;
    return "";
}
// 回调当前页，返回 GetCallbackResult 的值
function CartCallBack(arg) {
    var r = CartAjax("POST", location.href, "__EVENTTARGET=&__EVENTARGUMENT=&__VIEWSTATE=&__CALLBACKID=__Page&__CALLBACKPARAM=" + encodeURIComponent(arg));
    var i = r.indexOf("|");
    return i >= 0 && /^\d+$/.test(r.substring(0, i)) ? r.substring(i + 1 + parseInt(r.substring(0, i))) : r;
}
// 购物车操作(load、Cancel、clear、confirm、gift、商品Id:数量)，结果显示在 cartlist 中
function CallServer(flag, param) {
    var r = CartCallBack(flag + ":" + param);
    var e = document.getElementById("cartlist");
    if (e) e.innerHTML = r;
    var s = document.getElementById("cartsummary");
    if (s) s.innerHTML = CartAjax("GET", "/AddToCart.aspx?ShoppingCart=misazocartsummary:0:0:0");
}
// 填写收货人后提交订单
function SubmitShippingAddress(f) {
    if (f.txtName.value == "" || f.txtAddress.value == "") { alert("请填写收货人和收货地址!"); return false; }
    if (CartRadio("rbDeliveryMode") == "" || CartRadio("rbPayMode") == "") { alert("请选择配送方式和付款方式!"); return false; }
    return true;
}
// 第二步：保存会员信息与订单的收货人、付款及配送方式
function SaveShoppingCart2() {
    var v = [CartVal("txtUserName"), CartVal("txtEmail"), CartVal("txtTel"), CartVal("txtAddress"), CartVal("txtZipCode"),
        CartVal("txtUserNameR"), CartVal("txtEmailR"), CartVal("txtTelR"), CartVal("txtAddressR"), CartVal("txtZipCodeR"),
        CartRadio("rbPayMode"), CartRadio("rbDeliveryMode"), CartVal("txtRemarks"), CartVal("txtTaiTou"), document.getElementById("chkNeedBill").checked];
    var r = CartCallBack(encodeURIComponent(v.join("|")));
    if (r == "1") location.href = "ShoppingCartConfirm.aspx"; else alert("保存失败!");
}
// 第三步：订单明细写入数据库
function ConfirmOrder() {
    if (CartCallBack("") == "1") location.href = "FlowDone.aspx"; else alert("提交订单失败!");
}
// 付款页使用优惠券
function UseCoupon(orderNo) {
    var r = CartCallBack("coupon:" + CartVal("txtCoupon") + "!0?" + orderNo).split("?");
    alert(r[0]);
    var e = document.getElementById("paytotalcost");
    if (e && r.length > 1) e.innerHTML = r[1];
}
// 订单页：余额支付(operationType=1)与确认收货(operationType=2)，订单为地址栏中的 orderId
function OrderSummary(operationType) {
    var id = (location.search.match(/orderId=(\d+)/i) || ["", ""])[1];
    var r = CartAjax("GET", "/AOrderSummary.aspx?operationType=" + operationType + "&orderAutoId=" + id + "&payCode=" + encodeURIComponent(CartVal("txtPayCode")) + "&checkCode=" + encodeURIComponent(CartVal("txtCheckCode"))).replace(/^\s+/, "");
    var msg = operationType == 2 ? { "1": "已确认收货!", "0": "确认收货失败!" } : { "0": "余额支付成功!", "-1": "账户余额不足!", "-2": "该订单不能支付!", "-3": "验证码错误!", "-4": "支付密码错误!" };
    alert(msg[r] || "操作失败!");
    if (r == "0" || (operationType == 2 && r == "1")) location.reload();
}
