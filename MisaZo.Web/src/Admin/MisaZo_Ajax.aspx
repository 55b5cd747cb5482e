<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MisaZo_Ajax.aspx.cs" Inherits="MisaZo.Web.Admin.MisaZo_Ajax" %>
