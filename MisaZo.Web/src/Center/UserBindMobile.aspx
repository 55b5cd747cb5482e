<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserBindMobile.aspx.cs" Inherits="MisaZo.Web.Center.UserBindMobile" %>
