<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Del_AddressList.aspx.cs" Inherits="MisaZo.Web.DelAddressList" %>
<form id="form1" runat="server"></form>
