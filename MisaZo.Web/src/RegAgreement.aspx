<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RegAgreement.aspx.cs" Inherits="MisaZo.Web.RegAgreement" %>
