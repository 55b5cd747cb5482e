<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserSiteNoteDetails.aspx.cs" Inherits="MisaZo.Web.Center.UserSiteNoteDetails" %>
<form id="form1" runat="server"></form>
