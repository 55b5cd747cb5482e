<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Shoppingtest.aspx.cs" Inherits="MisaZo.Web.Shoppingtest" %>
<form id="form1" runat="server"></form>
