<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UpdateOrderStaus.aspx.cs" Inherits="MisaZo.Web.UpdateOrderStaus" %>
<form id="form1" runat="server"></form>
