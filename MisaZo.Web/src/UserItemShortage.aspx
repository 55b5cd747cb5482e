<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserItemShortage.aspx.cs" Inherits="MisaZo.Web.UserItemShortage" %>
<form id="form" runat="server"></form>
