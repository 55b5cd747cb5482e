<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="boundcomputer.aspx.cs" Inherits="MisaZo.Web.boundcomputer" %>
