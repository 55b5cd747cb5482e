<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DrugBibleInfo.aspx.cs" Inherits="MisaZo.Web.DrugBibleInfo" %>
