// 商城前台页面(首页、商品列表、商品详细、搜索)的脚本
function MisaZoGet(url) {
    var x = new XMLHttpRequest();
    x.open("GET", url, false);
    x.send(null);
    return x.responseText;
}
// 弹出窗口(加入收藏 AddWishList.aspx)
function Start(url) {
    window.open(url, "misazo", "width=420,height=200");
}
// 列表排序：写入隐藏字段 hidSortField/hidSortType 后回发
function SortList(field) {
    var f = document.getElementById("hidSortField"), t = document.getElementById("hidSortType");
    if (!f || !t) return;
    t.value = (f.value == field && t.value == "true") ? "false" : "true";
    f.value = field;
    f.form.submit();
}
// 记录搜索关键字
function AddQueryWords(words) {
    if (words != "") MisaZoGet("/AutoCompleteData.aspx?q=" + encodeURIComponent(words));
}
function FormData2(f, proId) {
    var q = function (v) { return encodeURIComponent(encodeURIComponent(v)); };
    return "ProId=" + proId + "&Title=" + q(f.Title.value) + "&Content=" + q(f.Content.value);
}
// 商品评论
function AddProComment(f, proId) {
    var msg = { "1": "评论已提交，审核后显示", "0": "请先登录", "-1": "评论失败", "-2": "评论字数太少", "-3": "商品评论功能暂未开启", "-4": "您已评论过该商品", "-5": "您未购买过该商品" };
    var r = MisaZoGet("/AddProComment.aspx?" + FormData2(f, proId) + "&Email=" + encodeURIComponent(f.Email.value) + "&Marks=" + f.Marks.value);
    alert(msg[r] || r);
    return false;
}
// 商品咨询
function AddProInquiry(f, proId) {
    var msg = { "1": "咨询已提交", "-1": "咨询失败", "-3": "商品咨询功能暂未开启" };
    var r = MisaZoGet("/AddProInquiry.aspx?" + FormData2(f, proId) + "&Logged=true");
    alert(msg[r] || r);
    return false;
}
// 投票：把选中的投票项发给 Vote.ashx，提示其回答
function SendVote() {
    var v = document.querySelector("input[name=vote]:checked");
    alert(v ? MisaZoGet("/Vote.ashx?AutoId=" + v.value) : "请选择投票项!");
}
