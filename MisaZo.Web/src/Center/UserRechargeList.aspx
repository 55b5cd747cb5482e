<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserRechargeList.aspx.cs" Inherits="MisaZo.Web.Center.UserRechargeList" %>
