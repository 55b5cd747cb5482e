<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserOrderInfo.aspx.cs" Inherits="MisaZo.Web.Center.UserOrderInfo" %>
