<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddProInquiry.aspx.cs" Inherits="MisaZo.Web.AddProInquiry" %>
