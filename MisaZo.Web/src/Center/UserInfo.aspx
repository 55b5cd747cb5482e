<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserInfo.aspx.cs" Inherits="MisaZo.Web.Center.UserInfo" %>
