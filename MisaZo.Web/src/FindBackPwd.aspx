<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FindBackPwd.aspx.cs" Inherits="MisaZo.Web.FindBackPwd" %>
