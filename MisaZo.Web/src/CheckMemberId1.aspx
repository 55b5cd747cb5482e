<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CheckMemberId1.aspx.cs" Inherits="MisaZo.Web.CheckMemberId1" %>
