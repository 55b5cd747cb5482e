<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserInfo.aspx.cs" Inherits="MisaZo.Web.UserInfo" %>
<form id="form1" runat="server"></form>
