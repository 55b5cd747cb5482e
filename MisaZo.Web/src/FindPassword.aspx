<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FindPassword1.aspx.cs" Inherits="MisaZo.Web.FindPassword1" %>
