<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="MisaZo.Web.Center.Index" %>
<form id="form1" runat="server"></form>
