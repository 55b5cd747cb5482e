<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="VerificationCode.aspx.cs" Inherits="MisaZo.Web.VerificationCode" %>
<form id="form1" runat="server"></form>
