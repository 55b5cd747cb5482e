<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AViewRechargeCard.aspx.cs" Inherits="MisaZo.Web.AViewRechargeCard" %>
