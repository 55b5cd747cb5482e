<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddConsigneeInfo.aspx.cs" Inherits="MisaZo.Web.AddConsigneeInfo" %>
<form id="form1" runat="server"></form>
