<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserLogin.aspx.cs" Inherits="MisaZo.Web.UserLogin" %>
<form id="form2" runat="server"></form>
