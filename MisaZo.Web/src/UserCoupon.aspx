<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserCoupon.aspx.cs" Inherits="MisaZo.Web.UserCoupon" %>
