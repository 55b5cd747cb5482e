<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserPoint.aspx.cs" Inherits="MisaZo.Web.Center.UserPoint" %>
