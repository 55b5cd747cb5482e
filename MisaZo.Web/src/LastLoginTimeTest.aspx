<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LastLoginTimeTest.aspx.cs" Inherits="MisaZo.Web.LastLoginTime1" %>
