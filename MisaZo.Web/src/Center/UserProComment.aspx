<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserProComment.aspx.cs" Inherits="MisaZo.Web.Center.UserProComment" %>
