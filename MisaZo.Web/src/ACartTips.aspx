<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ACartTips.aspx.cs" Inherits="MisaZo.Web.ACartTips" %>
