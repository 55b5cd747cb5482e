<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_DeliveryMode_Add.aspx.cs" Inherits="MisaZo.Web.Admin._DeliveryMode_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>添加配送方式</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<table>
  <tr><td>配送方式名称</td><td><asp:TextBox ID="txtDeliveryName" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtDeliveryName" ErrorMessage="必填" Display="Dynamic" /></td></tr>
  <tr><td>首重(公斤)</td><td><asp:TextBox ID="txtStartingWeight" runat="server" /> <asp:RequiredFieldValidator ID="rfvStartingweight" runat="server" ControlToValidate="txtStartingWeight" ErrorMessage="必填" Display="Dynamic" /> <asp:RegularExpressionValidator ID="revStartingweight" runat="server" ControlToValidate="txtStartingWeight" ValidationExpression="\d+(\.\d+)?" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>续重(公斤)</td><td><asp:TextBox ID="txtPlusFeeWeight" runat="server" /> <asp:RequiredFieldValidator ID="rfvPlusFeeWeight" runat="server" ControlToValidate="txtPlusFeeWeight" ErrorMessage="必填" Display="Dynamic" /> <asp:RegularExpressionValidator ID="revPlusFeeWeight" runat="server" ControlToValidate="txtPlusFeeWeight" ValidationExpression="\d+(\.\d+)?" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>首重费用</td><td><asp:TextBox ID="txtDefaultFee" runat="server" /> <asp:RequiredFieldValidator ID="rfvDefaultFee" runat="server" ControlToValidate="txtDefaultFee" ErrorMessage="必填" Display="Dynamic" /> <asp:RegularExpressionValidator ID="revDefaultFee" runat="server" ControlToValidate="txtDefaultFee" ValidationExpression="\d+(\.\d+)?" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>续重费用</td><td><asp:TextBox ID="txtDefaultPlusFee" runat="server" /> <asp:RequiredFieldValidator ID="rfvDefaultPlusFee" runat="server" ControlToValidate="txtDefaultPlusFee" ErrorMessage="必填" Display="Dynamic" /> <asp:RegularExpressionValidator ID="revDefaultPlusFee" runat="server" ControlToValidate="txtDefaultPlusFee" ValidationExpression="\d+(\.\d+)?" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>免运费消费金额</td><td><asp:TextBox ID="txtNoChargeNum" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtNoChargeNum" ErrorMessage="必填" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtNoChargeNum" ValidationExpression="\d+(\.\d+)?" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>地区运费</td><td><input type="hidden" id="hidValue" runat="server" /><div id="areaFees"></div></td></tr>
  <tr><td>排序</td><td><asp:TextBox ID="txtSortingValue" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtSortingValue" ErrorMessage="必填" Display="Dynamic" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtSortingValue" ValidationExpression="\d+" ErrorMessage="格式不正确" Display="Dynamic" /></td></tr>
  <tr><td>配送地区</td><td><asp:CheckBoxList ID="cblAvailableAreas" runat="server" RepeatDirection="Horizontal"></asp:CheckBoxList></td></tr>
  <tr><td>是否开启</td><td><asp:CheckBox ID="chkIsOpen" runat="server" /></td></tr>
  <tr><td>描述</td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
  <tr><td>后台备注</td><td><asp:TextBox ID="txtBackRemarks" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
  <tr><td>图标</td><td><input type="file" id="fileRelatingPic" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" OnClientClick="saveAreaFees();" /></td></tr>
</table>
<script type="text/javascript">
var areaList=<%= areaList %>, areaConfig="";
(function(){var h="",i,j,p,c=areaConfig.split("|");for(i=0;i<areaList.length;i++)h+=areaList[i]+' 首重费用 <input id="af'+i+'" size="6" /> 续重费用 <input id="ap'+i+'" size="6" /><br />';document.getElementById("areaFees").innerHTML=h;
for(j=0;j<c.length;j++){p=c[j].split(":");for(i=0;i<areaList.length;i++)if(p.length==3&&areaList[i]==p[0]){document.getElementById("af"+i).value=p[1];document.getElementById("ap"+i).value=p[2];}}})();
function saveAreaFees(){var v=[],i,f,p;for(i=0;i<areaList.length;i++){f=document.getElementById("af"+i).value;p=document.getElementById("ap"+i).value;if(f||p)v.push(areaList[i]+":"+f+":"+p);}document.getElementById("hidValue").value=v.join("|");}
</script>
</form>
</body>
</html>