<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserSiteNote.aspx.cs" Inherits="MisaZo.Web.Center.UserSiteNote" %>
