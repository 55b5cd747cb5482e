<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AOrderSummary.aspx.cs" Inherits="MisaZo.Web.AOrderSummary" %>
