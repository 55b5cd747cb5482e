<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserPayRecord.aspx.cs" Inherits="MisaZo.Web.UserPayRecord" %>
