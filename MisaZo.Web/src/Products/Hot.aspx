<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Hot.aspx.cs" Inherits="MisaZo.Web.Products.Hot" %>
<form id="form1" runat="server"></form>
