<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserPassWordEdit.aspx.cs" Inherits="MisaZo.Web.Center.UserPassWordEdit" %>
