<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="drugbible.aspx.cs" Inherits="MisaZo.Web.DrugBible" %>
