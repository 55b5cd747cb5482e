<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FlowDone.aspx.cs" Inherits="MisaZo.Web.FlowDone" %>
<form id="form1" runat="server"></form><%=html %>
