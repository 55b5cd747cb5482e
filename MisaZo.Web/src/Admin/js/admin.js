// 后台表单共用脚本：商品、赠品、分类、导航类型等页面引用，服务器端 ExecuteServerScript 写出的脚本调用这里的函数

// 按 id 取页面元素
function $(id) { return document.getElementById(id); }

// 下拉框选中项的文字填入旁边的文本框（品牌、计量单位、供应商）
function FillText(list, boxId) {
    if (list.selectedIndex >= 0) $(boxId).value = list.options[list.selectedIndex].text;
}

// 自定义属性 "名称:值|名称:值" 逐项填入属性表 tableId（表中原有的行先清掉）
function CopyCustomAttributes(attributes, tableId) {
    var table = $(tableId), items = attributes.split('|');
    while (table.rows.length > 0) table.deleteRow(0);
    for (var i = 0; i < items.length; i++) {
        var pair = items[i].split(':');
        if (pair[0] != '') AddAttributeRow(tableId, pair[0], pair.length > 1 ? pair[1] : '');
    }
}

// 属性表末尾加一行：名称、值（名称留空的行保存时不要）
function AddAttributeRow(tableId, name, value) {
    var row = $(tableId).insertRow(-1);
    row.insertCell(0).innerHTML = '名称：<input type="text" />';
    row.insertCell(1).innerHTML = '值：<input type="text" />';
    row.cells[0].lastChild.value = name;
    row.cells[1].lastChild.value = value;
}

// 属性表写回隐藏域 hidVal，格式 "名称:值|名称:值"（名称、值中的 : 和 | 去掉）
function SaveCustomAttributes(tableId) {
    var table = $(tableId), list = [];
    for (var i = 0; i < table.rows.length; i++) {
        var name = table.rows[i].cells[0].lastChild.value.replace(/[:|]/g, ''),
            value = table.rows[i].cells[1].lastChild.value.replace(/[:|]/g, '');
        if (name != '') list.push(name + ':' + value);
    }
    $('hidVal').value = list.join('|');
}

// 导航类型：站内内容隐藏链接地址行，站外链接隐藏内容行
function hidelinkurl() { $('linkurlrow').style.display = 'none'; $('contentrow').style.display = ''; }
function hidecontent() { $('contentrow').style.display = 'none'; $('linkurlrow').style.display = ''; }

// 有属性表 tbParent 的页面：回发后按 hidVal 重填属性表；复制列表不预选（选哪一项都会复制）；提交时写回 hidVal
document.addEventListener('DOMContentLoaded', function () {
    if (!$('tbParent')) return;
    if ($('tbParent').rows.length == 0) CopyCustomAttributes($('hidVal').value, 'tbParent');
    $('ddlCopyCustomAttributes').selectedIndex = -1;
    document.forms[0].addEventListener('submit', function () { SaveCustomAttributes('tbParent'); });
});
