<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserCollection.aspx.cs" Inherits="MisaZo.Web.UserCollection" %>
