<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserOrderList.aspx.cs" Inherits="MisaZo.Web.Center.UserOrderList" %>
