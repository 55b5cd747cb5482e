<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserPromotionHistory.aspx.cs" Inherits="MisaZo.Web.Center.UserPromotionHistory" %>
