<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_ProductList.aspx.cs" Inherits="MisaZo.Web._ProductList" %>
