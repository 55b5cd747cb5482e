<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddItemShortage.aspx.cs" Inherits="MisaZo.Web.AddItemShortage" %>
