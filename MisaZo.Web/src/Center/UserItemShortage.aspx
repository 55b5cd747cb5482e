<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserItemShortage.aspx.cs" Inherits="MisaZo.Web.Center.UserItemShortage" %>
