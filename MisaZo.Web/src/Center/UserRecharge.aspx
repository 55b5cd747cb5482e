<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserRecharge.aspx.cs" Inherits="MisaZo.Web.Center.UserRecharge" %>
