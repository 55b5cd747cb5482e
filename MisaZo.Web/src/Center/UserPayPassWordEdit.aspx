<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserPayPassWordEdit.aspx.cs" Inherits="MisaZo.Web.Center.UserPayPassWordEdit" %>
