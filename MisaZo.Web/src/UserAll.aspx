<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserAll.aspx.cs" Inherits="MisaZo.Web.UserAll" %>
