<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddSiteNote.aspx.cs" Inherits="MisaZo.Web.AddSiteNote" %>
