<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="APreConfirm.aspx.cs" Inherits="MisaZo.Web.APreConfirm" %>
