<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Pay.aspx.cs" Inherits="MisaZo.Web._Pay" %>
<form id="form1" runat="server"></form><%=Html %>
