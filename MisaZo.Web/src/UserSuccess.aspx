<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserSuccess.aspx.cs" Inherits="MisaZo.Web.UserSuccess" %>
