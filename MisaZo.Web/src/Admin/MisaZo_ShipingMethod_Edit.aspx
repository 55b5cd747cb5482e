<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_ShipingMethod_Edit.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_ShipingMethod_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>修改运费</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td></td><td><asp:HiddenField ID="hidAutoID" runat="server" /></td></tr>
  <tr><td>平邮</td><td><asp:CheckBox ID="CheckBox1" runat="server" /></td></tr>
  <tr><td>首价</td><td><asp:TextBox ID="txtDefault" runat="server" /></td></tr>
  <tr><td>续价</td><td><asp:TextBox ID="txtAdd" runat="server" /></td></tr>
  <tr><td>快递公司</td><td><asp:CheckBox ID="CheckBox2" runat="server" /></td></tr>
  <tr><td>首价</td><td><asp:TextBox ID="txtDefault1" runat="server" /></td></tr>
  <tr><td>续价</td><td><asp:TextBox ID="txtAdd1" runat="server" /></td></tr>
  <tr><td>EMS</td><td><asp:CheckBox ID="CheckBox3" runat="server" /></td></tr>
  <tr><td>首价</td><td><asp:TextBox ID="txtDefault2" runat="server" /></td></tr>
  <tr><td>续价</td><td><asp:TextBox ID="txtAdd2" runat="server" /></td></tr>
  <tr><td>江浙沪</td><td><asp:CheckBox ID="cbxjzh" runat="server" onclick="group(&#39;cbxjzh&#39;)" /></td></tr>
  <tr><td>华东</td><td><asp:CheckBox ID="cbxhd" runat="server" onclick="group(&#39;cbxhd&#39;)" /></td></tr>
  <tr><td>华北</td><td><asp:CheckBox ID="cbxhb" runat="server" onclick="group(&#39;cbxhb&#39;)" /></td></tr>
  <tr><td>华中</td><td><asp:CheckBox ID="cbxhz" runat="server" onclick="group(&#39;cbxhz&#39;)" /></td></tr>
  <tr><td>华南</td><td><asp:CheckBox ID="cbxhn" runat="server" onclick="group(&#39;cbxhn&#39;)" /></td></tr>
  <tr><td>东北</td><td><asp:CheckBox ID="cbxdb" runat="server" onclick="group(&#39;cbxdb&#39;)" /></td></tr>
  <tr><td>西北</td><td><asp:CheckBox ID="cbxxb" runat="server" onclick="group(&#39;cbxxb&#39;)" /></td></tr>
  <tr><td>西南</td><td><asp:CheckBox ID="cbxxn" runat="server" onclick="group(&#39;cbxxn&#39;)" /></td></tr>
  <tr><td>港澳台</td><td><asp:CheckBox ID="cbxgat" runat="server" onclick="group(&#39;cbxgat&#39;)" /></td></tr>
  <tr><td>海外</td><td><asp:CheckBox ID="cbxhw" runat="server" /></td></tr>
  <tr><td></td><td><asp:Repeater ID="Repeater1" runat="server" OnItemDataBound="Repeater1_ItemDataBound"><HeaderTemplate><table><tr></HeaderTemplate>
<ItemTemplate><td><input type="checkbox" name="area" value='<%# Eval("AreaName") %>' /><%# Eval("AreaName") %></td></ItemTemplate>
<FooterTemplate></tr></table></FooterTemplate></asp:Repeater></td></tr>
  <tr><td>备注</td><td><asp:TextBox ID="txtRemark" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
</table>
<p><input type="button" value="保存" onclick="return save('Edit');" /> <span id="result"></span></p>
<script type="text/javascript">
var groups={cbxjzh:"江苏,浙江,上海",cbxhd:"上海,江苏,浙江,安徽,福建,江西,山东",cbxhb:"北京,天津,河北,山西,内蒙古",cbxhz:"河南,湖北,湖南",cbxhn:"广东,广西,海南",cbxdb:"辽宁,吉林,黑龙江",cbxxb:"陕西,甘肃,青海,宁夏,新疆",cbxxn:"重庆,四川,贵州,云南,西藏",cbxgat:"香港,澳门,台湾"};
var modes=[["平邮","CheckBox1","txtDefault","txtAdd"],["快递公司","CheckBox2","txtDefault1","txtAdd1"],["EMS","CheckBox3","txtDefault2","txtAdd2"]];
function $(id){return document.getElementById(id);}
function group(id){var g=(groups[id]||"").split(","),a=document.getElementsByName("area");for(var i=0;i<a.length;i++)if(g.indexOf(a[i].value)>=0)a[i].checked=$(id).checked;}
function areas(){var v=[],a=document.getElementsByName("area");for(var i=0;i<a.length;i++)if(a[i].checked)v.push(a[i].value);if($("cbxhw").checked)v.push("海外");return v.join(",");}
function ask(q){var x=new XMLHttpRequest();x.open("POST","Handler/ShipingMethod.ashx",false);x.setRequestHeader("Content-Type","application/x-www-form-urlencoded");x.send(q);return x.responseText;}
function enc(o){var q=[];for(var k in o)q.push(k+"="+encodeURIComponent(o[k]));return q.join("&");}
function save(action){var area=areas(),msg=[];
for(var i=0;i<modes.length;i++){var m=modes[i];if(!$(m[1]).checked)continue;
if(action=="Add"&&area){var used=ask(enc({Action:"checking",Area:area,DeliveryName:m[0]}));if(used){msg.push(m[0]+"：以下地区已设置运费 "+used);continue;}}
var o={Action:action,DeliveryName:m[0],Area:area,SinglePrice:$(m[2]).value||"0",MultiplePrice:$(m[3]).value||"0",IsDefault:area?"false":"true",Remark:$("txtRemark").value};
if(action=="Edit")o.autoId=$("hidAutoID").value;msg.push(m[0]+"："+ask(enc(o)));}
$("result").innerHTML=msg.join("<br />");return false;}
(function(){var r=JSON.parse(ask(enc({Action:"GetEdit",autoId:$("hidAutoID").value}))).DataItem;if(!r)return;
for(var i=0;i<modes.length;i++)if(modes[i][0]==r.DeliveryName){$(modes[i][1]).checked=true;$(modes[i][2]).value=r.SinglePrice;$(modes[i][3]).value=r.MultiplePrice;}
$("txtRemark").value=r.Remark;var g=r.Area.split(","),a=document.getElementsByName("area");for(var j=0;j<a.length;j++)if(g.indexOf(a[j].value)>=0)a[j].checked=true;if(g.indexOf("海外")>=0)$("cbxhw").checked=true;})();
</script>
</form>
</body>
</html>