<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ACartCostSummary.aspx.cs" Inherits="MisaZo.Web.ACartCostSummary" %>
