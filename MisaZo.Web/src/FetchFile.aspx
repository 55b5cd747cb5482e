<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FetchFile.aspx.cs" Inherits="MisaZo.Web.FetchFile" %>
<form id="form1" runat="server"></form>
