<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ASubmitOrder.aspx.cs" Inherits="MisaZo.Web.ASubmitOrder" %>
