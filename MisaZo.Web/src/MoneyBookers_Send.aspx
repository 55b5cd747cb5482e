<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MoneyBookers_Send.aspx.cs" Inherits="MisaZo.Web.MoneyBookers_Send" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>MoneyBookers</title></head>
<body>
<% if (paramok == "1") { %>
<form id="mbform" method="post" action="<%= System.Configuration.ConfigurationManager.AppSettings["MoneyBookersGatewayUrl"] %>">
<input type="hidden" name="pay_to_email" value="<%= Server.HtmlEncode(pay_to_email) %>" />
<input type="hidden" name="status_url" value="<%= Server.HtmlEncode(status_url) %>" />
<input type="hidden" name="return_url" value="<%= Server.HtmlEncode(return_url) %>" />
<input type="hidden" name="language" value="<%= Server.HtmlEncode(language) %>" />
<input type="hidden" name="amount" value="<%= Server.HtmlEncode(amount) %>" />
<input type="hidden" name="currency" value="<%= Server.HtmlEncode(currency) %>" />
<input type="hidden" name="transaction_id" value="<%= Server.HtmlEncode(orderId) %>" />
<input type="hidden" name="address" value="<%= Server.HtmlEncode(address) %>" />
<input type="hidden" name="postal_code" value="<%= Server.HtmlEncode(postal_code) %>" />
<input type="hidden" name="recipient_description" value="<%= Server.HtmlEncode(recipient_description) %>" />
<input type="hidden" name="detail1_description" value="<%= Server.HtmlEncode(detail1_description) %>" />
<input type="hidden" name="detail1_text" value="<%= Server.HtmlEncode(detail1_text) %>" />
<input type="submit" value="转到 MoneyBookers 付款" />
</form>
<script type="text/javascript">document.getElementById("mbform").submit();</script>
<% } else { %>
<p>支付参数有误。</p>
<% } %>
</body></html>
