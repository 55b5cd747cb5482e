<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DownLoad.aspx.cs" Inherits="MisaZo.Web.DownLoad" %>
<form id="form1" runat="server"></form>
