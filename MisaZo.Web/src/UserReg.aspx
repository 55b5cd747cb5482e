<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserReg.cs" Inherits="MisaZo.Web.UserReg" %>
