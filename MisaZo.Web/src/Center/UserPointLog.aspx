<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserPointLog.aspx.cs" Inherits="MisaZo.Web.Center.UserPointLog" %>
