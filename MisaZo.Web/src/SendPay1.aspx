<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SendPay1.aspx.cs" Inherits="MisaZo.Web.SendPay1" %>
