<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="VoteResult.aspx.cs" Inherits="MisaZo.Web.VoteResult" %>
<!DOCTYPE html>
<html>
<head><title>投票结果</title></head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="p1" runat="server">
<table>
<asp:Repeater ID="rpVote" runat="server">
<ItemTemplate>
<tr><td><%# Eval("ItemContent") %></td><td><%# Eval("VotingNum") %></td><td><div style="background:#c00;height:10px;width:<%# HandleProgressBar(Eval("VotingNum")) %>px"></div></td><td><%# GetPercent(Eval("VotingNum")) %></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
</asp:Panel>
</form>
</body>
</html>
