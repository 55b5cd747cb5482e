<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserAddReSiteNote.aspx.cs" Inherits="MisaZo.Web.Center.UserAddReSiteNote" %>
