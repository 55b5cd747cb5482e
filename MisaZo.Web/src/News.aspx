<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="News.ashx.cs" Inherits="MisaZo.Web._News" %>
