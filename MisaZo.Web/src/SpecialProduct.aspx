<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SpecialProduct.aspx.cs" Inherits="MisaZo.Web.SpecialProduct" %>
