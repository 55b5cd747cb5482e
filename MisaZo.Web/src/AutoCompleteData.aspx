<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AutoCompleteData.aspx.cs" Inherits="MisaZo.Web.AutoCompleteData" %>
