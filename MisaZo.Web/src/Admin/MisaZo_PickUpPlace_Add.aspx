<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_PickUpPlace_Add.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_PickUpPlace_Add" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加自提点</title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>省份</td><td><select id="ddlProName" runat="server" onchange="loadCities();"></select></td></tr>
  <tr><td>城市</td><td><select id="ddlCityName" runat="server" onchange="pickCity();"></select></td></tr>
  <tr><td></td><td><asp:HiddenField ID="hidCityName" runat="server" /></td></tr>
  <tr><td>区域</td><td><asp:TextBox ID="txtRegion" runat="server" /></td></tr>
  <tr><td>门店名称</td><td><asp:TextBox ID="txtEntityShopName" runat="server" /></td></tr>
  <tr><td>地址</td><td><asp:TextBox ID="txtAddress" runat="server" /></td></tr>
  <tr><td>备注</td><td><asp:TextBox ID="txtRemarks" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" /></td></tr>
</table>
<script type="text/javascript">
function loadCities(){var p=document.getElementById("ddlProName"),c=document.getElementById("ddlCityName"),x=new XMLHttpRequest();
x.onreadystatechange=function(){if(x.readyState!=4)return;var r=JSON.parse(x.responseText).DataItem.Table||[];c.options.length=0;c.options.add(new Option("--请选择--",""));
for(var i=0;i<r.length;i++)c.options.add(new Option(r[i].AreaName,r[i].AreaName));};x.open("GET","Handler/HandlerCity.ashx?autoId="+p.value,true);x.send();}
function pickCity(){document.getElementById("hidCityName").value=document.getElementById("ddlCityName").value;}
</script>
</form>
</body>
</html>