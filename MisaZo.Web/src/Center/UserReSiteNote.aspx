<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserReSiteNote.aspx.cs" Inherits="MisaZo.Web.Center.UserReSiteNote" %>
