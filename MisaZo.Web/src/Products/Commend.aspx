<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Commend.aspx.cs" Inherits="MisaZo.Web.Products.Commend" %>
