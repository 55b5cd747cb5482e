<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserCenter.aspx.cs" Inherits="MisaZo.Web._UserCenter" %>
<form id="form1" runat="server"></form>
