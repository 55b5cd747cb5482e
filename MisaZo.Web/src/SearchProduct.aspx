<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SearchProduct.aspx.cs" Inherits="MisaZo.Web.SearchProduct" %>
<form id="form1" runat="server"></form>
