<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OrderSummary.aspx.cs" Inherits="MisaZo.Web.OrderSummary" %>
<form id="form1" runat="server"></form>
