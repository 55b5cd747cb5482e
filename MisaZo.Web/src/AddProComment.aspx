<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddProComment.aspx.cs" Inherits="MisaZo.Web.AddProComment" %>
