<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserAddSiteNote.aspx.cs" Inherits="MisaZo.Web.Center.UserAddSiteNote" %>
