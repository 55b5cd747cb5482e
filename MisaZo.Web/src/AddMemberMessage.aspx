<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddMemberMessage.aspx.cs" Inherits="MisaZo.Web.AddMemberMessage" %>
