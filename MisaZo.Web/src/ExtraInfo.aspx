<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExtraInfo.aspx.cs" Inherits="MisaZo.Web.ExtraInfo" %>
<form id="form1" runat="server"></form>
