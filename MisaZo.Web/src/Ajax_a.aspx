<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Ajax_a.aspx.cs" Inherits="MisaZo.Web.Ajax_a" %>
